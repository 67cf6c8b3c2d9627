/// <summary>
/// The tattoo album: one sticker for each model before RANDOM.
/// </summary>
public class Album
{
    public static readonly int stickersLength = (int)Model3DNames.RANDOM;
}
