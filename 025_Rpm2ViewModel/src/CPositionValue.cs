/// <summary>
/// Maps one byte position to its image, text, voice and log strings.
/// </summary>
internal class CPositionValue
{
    public byte position;   // Position of value
    public string image;
    public string text;
    public string voice;
    public string log;
}
