/// <summary>
/// 成就 (id = "RSK." + the name without its leading e)
/// </summary>
public enum AchType
{
    /// <summary>
    /// Values follow declaration order from zero, so eACH1 is 0, eACH4 is 1 and eACH5 is 2; the
    /// number in a name is not its value. Adding a member anywhere but the end shifts the value of
    /// every member after it.
    /// </summary>
    eACH1,

    eACH4,

    eACH5,

    eACH6,

    eACH7,

    eACH8,

    eACH9,

    eACH10,

    eACH12,

    eACH13,

    eACH14,

    eACH15,

    eACH17,

    eACH18,

    eACH19,

    eACH20,

    eACH21,

    eACH22,

    eACH23,

    eACH24,

    eACH25,

    eACH27,

    eACH28,

    eACH29,

    eACH32,

    eACH33,

    eACH34,

    eACH36,

    eACH37,

    eACH38,

    eACH39,

    eACH40,

    eACH42,

    eACH47,

    eACH49,

    eACH52,

    eACH53,

    eACH54,

    eACH57,

    eACH58,

    eACH60,

    eACH64,

    eACH65,

    eACH69,

    eACH71,

    eACH76,

    eACH77,

    eACH83,

    eACH84,

    eACH85,

    eACH86,

    eACH87,

    eACH88,

    eACH89,

    eACH90,

    eACH91,

    eACH92,

    eACH93,

    eACH94,

    eACH95,

    eACH96,

    eACH97,

    eACH98,

    eACH99,
}
