/*
 * Fixed limits used across the program for source folders, extension pairs, export and import
 * files, condition entries and import items.
 */
namespace ClassiNy2
{
    public static class AppConstants
    {
        public const int SRC_FOLDERS_MAX = 20;
        public const int EXT_CHANGE_MAX = 20;
        public const int EXPIMP_FILE_MAX = 10;
        public const int COND_LIST_MAX = 10000;
        public const int IMPORT_ITEM_MAX_OLDVER = 28;
        public const int IMPORT_ITEM_MAX = 30;
        public const string CLASSINY2_URL = "https://docs.example/manual";
    }
}
