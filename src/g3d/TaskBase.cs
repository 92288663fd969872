namespace g3d{
    /// <summary>
    /// One asset load: its path and, once loaded, the asset.
    /// </summary>
    public class TaskBase {
        public string path;
        public UnityEngine.Object asset;
    }
}
