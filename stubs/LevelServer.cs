// Stand-in for the level server, the online store of user-made levels (not the server itself): it
// holds the published levels in memory; the host publishes them.
using System.Collections.Generic;

public static class LevelServer
{
    public static readonly List<LVO> Published = new List<LVO>();

    public static List<LVO> LevelsFrom(int index)
    {
        return index < Published.Count ? Published.GetRange(index, Published.Count - index) : new List<LVO>();
    }

    public static LVO Find(string code)
    {
        return Published.Find(level => level.levelname == code);
    }
}
