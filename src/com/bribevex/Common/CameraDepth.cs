namespace com.bribevex.Common
{
    /// <summary>
    /// Camera depth values. A higher depth draws later, so the highlight cameras (20 to 22) draw
    /// over the UI cameras (10 and 11), and those draw over Scene (-1).
    /// </summary>
    public enum CameraDepth
    {
        Scene = -1,

        UI2D = 10,      //2D UI
        UI3D = 11,      //3D UI

        SceneHighlight = 20,    //场景高亮图
        UI2DHighlight = 21,     //2D UI高亮图
        UI3DHighlight = 22,     //3D UI高亮图
    }
}
