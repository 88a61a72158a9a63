/*
 * Supplies obstacle prefabs from an inspector-filled array, through a static Instance assigned in
 * Awake. An obstacle can be picked uniformly at random, or by a numbered index from 0 to 228. A
 * numbered index is first checked against a list of retired indices, and a retired one is swapped
 * for a fresh random index. The index is then mapped through a lookup table to an array slot.
 * Indices at or above 229, and table results at or above 226, fall back to the first prefab.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModelsHelp : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so callers must not use it before this component has woken. If several
    /// instances exist, the last one to wake wins.
    /// </summary>
    public static ModelsHelp Instance;

    /// <summary>
    /// Holds the prefab array that the slots from ConvertObstacleIndex refer to. It needs at least
    /// one element, because every fallback path returns element 0.
    /// </summary>
    [SerializeField]
    GameObject[] GameObjectObstacles;

    /// <summary>
    /// 从大到小到排序版本
    /// </summary>
    Dictionary<int, int> ConvertObstacleIndex = new Dictionary<int, int>() {
        { 0, 0},
        { 1, 1},
        { 2, 2},
        { 3, 3},
        { 4, 4},
        { 5, 5},
        { 6, 6},
        { 7, 7},
        { 8, 8},
        { 9, 9},
        { 10, 10},
        { 11, 11},
        { 12, 12},
        { 13, 13},
        { 14, 14},
        { 15, 15},
        { 16, 16},
        { 17, 17},
        { 18, 18},
        { 19, 19},
        { 20, 20},
        { 21, 21},
        { 22, 22},
        { 23, 23},
        { 24, 24},
        { 25, 25},
        { 26, 26},
        { 27, 27},
        { 28, 28},
        { 29, 29},
        { 30, 30},
        { 31, 31},
        { 32, 32},
        { 33, 33},
        { 34, 34},
        { 35, 35},
        { 36, 36},
        { 37, 37},
        { 38, 38},
        { 39, 39},
        { 40, 94},
        { 41, 95},
        { 42, 97},
        { 43, 98},
        { 44, 99},
        { 45, 100},
        { 46, 40},
        { 47, 41},
        { 48, 42},
        { 49, 46},
        { 50, 47},
        { 51, 48},
        { 52, 53},
        { 53, 49},
        { 54, 50},
        { 55, 51},
        { 56, 44},
        { 57, 101},
        { 58, 52},
        { 59, 55},
        { 60, 56},
        { 61, 43},
        { 62, 74},
        { 63, 110},
        { 64, 111},
        { 65, 224},
        { 66, 112},
        { 67, 220},
        { 68, 113},
        { 69, 122},
        { 70, 114},
        { 71, 124},
        { 72, 115},
        { 73, 116},
        { 74, 117},
        { 75, 174},
        { 76, 118},
        { 77, 54},
        { 78, 119},
        { 79, 120},
        { 80, 176},
        { 81, 121},
        { 82, 123},
        { 83, 57},
        { 84, 58},
        { 85, 59},
        { 86, 60},
        { 87, 61},
        { 88, 62},
        { 89, 63},
        { 90, 64},
        { 91, 65},
        { 92, 66},
        { 93, 67},
        { 94, 68},
        { 95, 76},
        { 96, 77},
        { 97, 78},
        { 98, 83},
        { 99, 79},
        { 100, 80},
        { 101, 81},
        { 102, 82},
        { 103, 84},
        { 104, 85},
        { 105, 86},
        { 106, 87},
        { 107, 88},
        { 108, 89},
        { 109, 90},
        { 110, 91},
        { 111, 92},
        { 112, 93},
        { 113, 102},
        { 114, 103},
        { 115, 45},
        { 116, 69},
        { 117, 70},
        { 118, 71},
        { 119, 104},
        { 120, 105},
        { 121, 72},
        { 122, 73},
        { 123, 75},
        { 124, 96},
        { 125, 106},
        { 126, 107},
        { 127, 108},
        { 128, 109},
        { 129, 126},
        { 130, 125},
        { 131, 127},
        { 132, 128},
        { 133, 129},
        { 134, 130},
        { 135, 131},
        { 136, 132},
        { 137, 133},
        { 138, 134},
        { 139, 136},
        { 140, 137},
        { 141, 156},
        { 142, 157},
        { 143, 204},
        { 144, 154},
        { 145, 148},
        { 146, 209},
        { 147, 150},
        { 148, 144},
        { 149, 211},
        { 150, 213},
        { 151, 151},
        { 152, 147},
        { 153, 152},
        { 154, 146},
        { 155, 198},
        { 156, 214},
        { 157, 200},
        { 158, 223},
        { 159, 225},
        { 160, 159},
        { 161, 158},
        { 162, 199},
        { 163, 161},
        { 164, 162},
        { 165, 163},
        { 166, 172},
        { 167, 173},
        { 168, 179},
        { 169, 178},
        { 170, 184},
        { 171, 187},
        { 172, 188},
        { 173, 191},
        { 174, 192},
        { 175, 193},
        { 176, 197},
        { 177, 212},
        { 178, 215},
        { 179, 221},
        { 180, 222},
        { 181, 186},
        { 182, 189},
        { 183, 194},
        { 184, 145},
        { 185, 153},
        { 186, 165},
        { 187, 227},
        { 188, 217},
        { 189, 170},
        { 190, 190},
        { 191, 135},
        { 192, 138},
        { 193, 139},
        { 194, 140},
        { 195, 141},
        { 196, 142},
        { 197, 143},
        { 198, 149},
        { 199, 155},
        { 200, 160},
        { 201, 164},
        { 202, 226},
        { 203, 166},
        { 204, 167},
        { 205, 168},
        { 206, 169},
        { 207, 171},
        { 208, 175},
        { 209, 177},
        { 210, 180},
        { 211, 181},
        { 212, 182},
        { 213, 183},
        { 214, 185},
        { 215, 195},
        { 216, 196},
        { 217, 201},
        { 218, 202},
        { 219, 203},
        { 220, 205},
        { 221, 206},
        { 222, 207},
        { 223, 208},
        { 224, 210},
        { 225, 216},
        { 226, 218},
        { 227, 219},
        { 228, 228},
    };
    /// <summary>
    /// 优化关卡内容的精简
    /// </summary>
    readonly List<int> ObsoletingObstacle = new List<int>() {
    52,65,75,80,129,130,131,146,149,150
,162,166,167,171,172,173,177,181,182,187
,188,190,192,208,209,224
    };

    /// <summary>
    /// Textures assigned in the inspector; nothing in this class reads them.
    /// </summary>
    public Texture[] TexturesSchedule;


    private void Awake()
    {
        // Assigned in Awake rather than Start, so other components can reach the instance from
        // their own Start.
        Instance = this;
    }

    void Start () {
    }

    public GameObject GetObstacles()
    {
        // The integer Random.Range excludes its upper bound, so every element can be chosen and
        // the index stays in bounds.
        int slot = Random.Range(0, GameObjectObstacles.Length);
        return GameObjectObstacles[slot];
    }
    public GameObject GetObstacles(int index)
    {
        // Indices 0 to 228 match the keys of ConvertObstacleIndex; anything at or above 229 skips
        // the lookup and gets element 0.
        if(index<229)
        {
            // Retired indices are never served directly. For example, 52 is in the list, so a
            // request for 52 yields some other obstacle.
            if(ObsoletingObstacle.Contains(index))
            {
                // Re-enters this method with a random index in 0..228, so the new pick is checked
                // against the retired list again. The method keeps redrawing until it lands on an
                // index that is not retired.
                return GetObstacles(Random.Range(0, 229));
            }
            // Indices 0 to 39 map to themselves; above that the table reorders them. For example,
            // index 40 gives slot 94 and index 46 gives slot 40.
            int slot = ConvertObstacleIndex[index];
            // Slots 226 and above get element 0. For example, index 202 maps to 226 and index 228
            // maps to 228, so both return the first prefab, while index 159 maps to 225 and
            // passes.
            if (slot < 226)
            {
                return GameObjectObstacles[slot];
            }
        }
        return GameObjectObstacles[0];
    }

}
