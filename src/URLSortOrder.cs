namespace sSitemapEditor
{
    /// <summary>
    /// URLの並び替えの種類
    /// </summary>
    public enum URLSortOrder
    {
        /// <summary>URLの名前順</summary>
        Name,
        /// <summary>URLの拡張子順</summary>
        Extension
    }
}
