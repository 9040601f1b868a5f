/// <summary>
/// Values shared between the menu and gameplay scenes.
/// </summary>
public static class GameConstants
{
    // The house chosen in the menu, an index into Gameplay_Script_Handler.Door; 0 until chosen.
    public static int HouseNo = 0;
}
