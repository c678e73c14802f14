/*
 * Same names and values as SelvaRa.Localize.StoredModes, yet a distinct type.
 */
namespace SelvaRa.Scanner.Tools
{
    #region "Stored Modes"

    #region "enum: StoreMode"

    public enum StoredModes
    {
        Value = 0,
        Entity = 1
    }

    #endregion


    #endregion
}
