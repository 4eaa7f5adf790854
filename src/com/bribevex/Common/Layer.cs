/*
 * Unity layer indices by name, with the gaps 1 to 4, 6 and 12 left unnamed. The mask for one layer
 * is 1 << value, so Terrain gives 1 << 13 = 8192.
 */
namespace com.bribevex.Common
{
    public enum Layer
    {
        Default = 0,
        UI = 5,
        UDFStart = 7,
        UI3D = 8,
        SceneHighlight = 9,       //场景高亮
        UI2DHighlight = 10,       //2D UI高亮
        UI3DHighlight = 11,       //3D UI高亮
        Terrain = 13,
        TerrainEffect = 14,
        TankRole = 15,      //坦克
        TankEffect = 16,    //坦克自身的Effect
        StandTable = 17,    //站位

        Terrain_Surface = 18,
        Map = 19
    }
}
