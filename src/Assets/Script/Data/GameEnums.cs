/// <summary>
/// 战斗事件命令
/// </summary>
public enum EnumFightCMD
{
    PlayEggAnimation,
    CreateEgg
}

/// <summary>
/// 看广告的用途
/// </summary>
public enum AdEnem
{
    None,
    IsContinue,
    IsHaveAdAddCoin,
    IsAddCoin,
    IsAddLotteryCount
}

/// <summary>
/// Chinese is pinned to 0 and English to 1, so an integer language value such as 0 means Chinese.
/// </summary>
public enum GameLanguage
{
    Chinese = 0,
    English = 1
}

public enum OpenCloseSettign
{
    UILanguage
}

namespace NSFightEnum
{
}
