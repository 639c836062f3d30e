/// <summary>
/// 神祇增益类型
/// </summary>
public enum GodBuffType
{
    eUnkonw = 0,

    /// <summary>
    /// Each god has four consecutive values, base then I, II, III: Rock is 1 to 4, Contract 5 to 8,
    /// up to Evil at 33 to 36.
    /// </summary>
    eBuffOfRock,

    eBuffOfRockI,

    eBuffOfRockII,

    eBuffOfRockIII,

    eBuffOfContract,

    eBuffOfContractI,

    eBuffOfContractII,

    eBuffOfContractIII,

    eBuffOfRevenge,

    eBuffOfRevengeI,

    eBuffOfRevengeII,

    eBuffOfRevengeIII,

    eBuffOfMagic,

    eBuffOfMagicI,

    eBuffOfMagicII,

    eBuffOfMagicIII,

    eBuffOfGoblin,

    eBuffOfGoblinI,

    eBuffOfGoblinII,

    eBuffOfGoblinIII,

    eBuffOfCure,

    eBuffOfCureI,

    eBuffOfCureII,

    eBuffOfCureIII,

    eBuffOfCombat,

    eBuffOfCombatI,

    eBuffOfCombatII,

    eBuffOfCombatIII,

    eBuffOfDesolation,

    eBuffOfDesolationI,

    eBuffOfDesolationII,

    eBuffOfDesolationIII,

    eBuffOfEvil,

    eBuffOfEvilI,

    eBuffOfEvilII,

    eBuffOfEvilIII,

    /// <summary>
    /// eMax is 37; the god order matches GodType and GodDebuffType, but the numbers differ because
    /// each god here spans four values.
    /// </summary>
    eMax,
}
