namespace com.bribevex.SDK
{
    /// <summary>
    /// The property an acting tween drives. Values are implicit from 0, so new kinds go at the end.
    /// </summary>
    public enum ActingType
    {
        Position = 0,       //位置
        RectPosition,       //使用rectTransform的位置
        LineRendererStartPosition,  //使用LineRenderer的开始位置
        LineRendererEndPosition,    //使用LineRenderer的结束位置
        Scale,              //缩放
        Rotation,           //旋转
        Color,              //颜色
        Alpha,              //透明度
        ImageFill,              //ImageFill
        ImageTiled,              //ImageTiled
        TextNumber
    }
}
