// Stand-in for the CrossMarket cross-promotion ad SDK: it shows no ad, it only keeps whether
// its ad is hidden.
public static class CrossMarket
{
    public static bool hidden { get; private set; }

    public static void Hide()
    {
        hidden = true;
    }
}
