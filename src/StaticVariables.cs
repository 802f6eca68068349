/// <summary>
/// Static values shared across scenes; ResetAll clears only passwordNumber and showPad and leaves
/// the others as they are.
/// </summary>
public class StaticVariables
{
    public static int passwordNumber;
    public static bool showPad;
    public static int billNumber;
    public static bool txt2;

    public static void ResetAll()
    {
        passwordNumber = 0;
        showPad = false;
    }

    public static int noteSort = 3;
}
