/// <summary>
/// A car's steering input: -1 left, 0 none, 1 right.
/// </summary>
public interface IinputSource
{
    float GetInput();
}
