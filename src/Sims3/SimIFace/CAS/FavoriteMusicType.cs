/*
 * Music genres as unsigned values numbered from zero in declaration order, with None at 0 and the
 * last genre, Spaghetti_Western, at 28.
 */
namespace Sims3.SimIFace.CAS
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum FavoriteMusicType : uint
    {
        None,
        Electronica,
        Pop,
        Latin,
        Indie,
        Classical,
        Kids,
        France,
        China,
        Egypt,
        Roots,
        Soul,
        Rockabilly,
        HipHop,
        Country,
        RnB,
        Songwriter,
        DarkWave,
        Disco,
        Rap,
        Rock,
        GeekRock,
        BeachParty,
        IslandLife,
        FutureWorld,
        Custom,
        Horror,
        Epic,
        Spaghetti_Western,
        /// <summary>
        /// Count is 29, one past the last genre, so a genre inserted above it shifts Count and
        /// every later value.
        /// </summary>
        Count
    }

}
