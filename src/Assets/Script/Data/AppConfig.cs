/// <summary>
/// Game-wide tuning values kept as mutable statics, so tests can overwrite and restore them.
/// </summary>
public static class AppConfig
{
    //看广告间隔(秒) 1小时
    public static int LookADDistTotalSeconds = 3600;

    public static int OneDayTotalSeconds = 86400;

    //小黄鸡彩蛋概率(百分比)
    public static int XiaoHuangJiCaiDanGaiLv = 30;

    public static int TargetFrameRateIOS = 60;
}
