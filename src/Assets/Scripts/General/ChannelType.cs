namespace Assets.Scripts.General
{
    /// <summary>
    /// The channel (store and SDK) the game was built for; its number goes to the server at login.
    /// </summary>
    public enum ChannelType
    {
        None = 0,
        Other1 = 1,
        Huawei = 2,
        HuaweiAd = 3,
        YJHuawei = 4,
        Oppo = 5,
        Vivo = 6,
        VivoAd = 7,
        Meizu = 8,
        UC = 9,
        Dangle = 10,
        ChannelCt = 11,
        Ztezx = 12,
        Mi = 13,
        TencentYybao = 14,
        Samsung = 15,
        TT = 16,
        Nubiya = 17,
        Baidu = 18,
        Qihu360 = 19,
        QK = 20,
        QKiOS = 21,
        GuardQk = 22,
        YiJie = 23,
        CarzyQiPa = 24,
        ThreeKQipa = 25,
        ThreeKQipaiOS = 26,
        iOS = 27,
        GuardAliWx = 28,
        Preloaded = 29,
    }
}
