/// <summary>
/// A background tile; it moves and goes as a midground tile does.
/// </summary>
public class BG : MG {
}
