using UnityEngine;

public class ArenaCategory
{

    #region Enums

    //Categories of our Arena ((not actual number))
    public enum Category
    {
        /// <summary>
        /// Explicit values keep each city's number fixed if members are reordered.
        /// </summary>
        Toronto = 0,
        SanFrancisco = 1,
        London = 2,
        Tokyo = 3,
        NewYork = 4,
        Paris = 5
    };

    //Type of Arenas (Level 1 - 6)
    public enum ArenaType
    {
        Type_1, 
        Type_2,
        Type_3,
        Type_4, 
        Type_5,
        Type_6,
        /// <summary>
        /// Implicit value 6. Type_1 is 0, so Type_n equals n minus 1.
        /// </summary>
        type_null
    };

    #endregion
}
