/*
 * Launcher data categories numbered 0 to 4, with kCount at 5, the number of categories above it.
 */
namespace Sims3Launcher
{
    public enum DataType
    {
        kMedia = 0,
        kUploads,
        kDownloads,
        kPatches,
        kInstalled,
        kCount,
    }
}
