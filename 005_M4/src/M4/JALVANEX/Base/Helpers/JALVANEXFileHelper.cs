/*
 * Builds the paths under MyDocuments (from PathConstants) where basket definitions, their cached
 * data and group relations are stored, and lists the saved basket files.
 */
using System.IO;
using CommonObjects;

namespace M4.JALVANEX.Base.Helpers
{
    class JALVANEXFileHelper : PathConstants
    {
        public static string JALVANEX => Path.Combine(MyDocuments, "JALVANEXData");
        public static string Baskets => Path.Combine(JALVANEX, "Baskets");
        public static string JALVANEXDataCache => Path.Combine(JALVANEX, "Cache");
        public static string GroupRelations => Path.Combine(JALVANEX, "BasketGroupRelations.gr");
        public static string BasketFileExtension { get; } = ".bsk";
        public static string BasketCacheFileExtension { get; } = ".bskcache";

        public static string BasketFileName(string basketName)
        {
            return Path.Combine(Baskets, basketName + BasketFileExtension);
        }

        public static string BasketCacheFileName(string basketName, ManagerPeriodicity periodicity, int interval)
        {
            // Example: basket "Tech", Daily, interval 1 gives Cache\Tech---Daily---1.bskcache, so
            // each periodicity and interval has its own cache file.
            return Path.Combine(JALVANEXDataCache, $"{basketName}---{periodicity}---{interval}{BasketCacheFileExtension}");
        }

        public static string[] GetBasketFiles()
        {
            var res = new string[] { };
            // Returns an empty array when the folder is missing; otherwise it searches all
            // subfolders for .bsk files.
            if(Directory.Exists(Baskets))
            {
                res = Directory.GetFiles(Baskets, "*" + BasketFileExtension, SearchOption.AllDirectories);
            }
            return res;
        }
    }
}
