/// <summary>
/// How the train drives through a curve piece; Stoper sets the piece up from it. mix comes first, so
/// pieces that never set it fall to Stoper's default branch.
/// </summary>
public enum DriveType
{
    mix,
    FrontLeft,
    FrontRight,
    RearLeft,
    RearRight,
    REARLEFT_,
    REARRIGHT_
}
