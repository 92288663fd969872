namespace assetloader{
    /// <summary>
    /// The update addresses that the asset loader downloads from, handed on by SDKManager.
    /// </summary>
    public class AssetLoaderMgr {
        public static string VersionXMLUrl = "";
        public static string VersionDownloadUrl = "";
        public static string CacheDownloadUrl = "";
        //是否记录用到的资源
        public static bool bRecordUsefullAsset = false;
    }
}
