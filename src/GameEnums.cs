/*
 * Declares enums for 2D or 3D game type, account names and a Top/Bottom position.
 */
using UnityEngine;

public enum GameType
{
    Game3D,
    Game2D,
}

public enum AccountName
{
    JalvaNex,
    GarleTec,
    BrameFen,
    TalriZa,
    BrataLio,
    SelvaLin,
    RenbeBex,
    SyvaDor,
}

public enum AMPosition
{
    Top,
    Bottom,
}
