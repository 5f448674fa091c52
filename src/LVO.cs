/// <summary>
/// A user-made level's record on the level server; levelname is its code.
/// </summary>
public class LVO
{
    public string levelname;
    public string uname;
    public string played;
}
