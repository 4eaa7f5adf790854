namespace com.bribevex.Common
{
    /// <summary>
    /// Values are grouped in blocks of 100000. Implicit members count on from the last explicit
    /// value, so Close is 200001 and BrickTogethere is 300001.
    /// </summary>
    public enum AudioId
    {
        Bgm = 100000,
        Button = 200000,
        Close,
        Balloon,
        Cursor,
        Gameover,
        Lineclear,
        ItemGet,
        Delete1,
        Delete2,
        Delete3,
        Delete4,
        Direction,
        /// <summary>
        /// Direction is 200011, so Slide's explicit 200013 leaves 200012 unused. It pins the
        /// numbering for the members after it.
        /// </summary>
        Slide = 200013,
        Down,
        Upgrade,
        Win,
        BrickCollision = 300000,
        BrickTogethere,
        BrickGold,

        HongBaoLaiLa = 400000,
    }
}
