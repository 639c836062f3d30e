/// <summary>
/// Other names of AttackRange, EquipSubType and WeaponByHand used by the affix requirement checks.
/// </summary>
public static class EquipAttackRangeType
{
    public const AttackRange eUnknow = AttackRange.eUnknow;
}

public static class EquipMainSubType
{
    public const EquipSubType eUnknow = EquipSubType.eUnknow;
}

public static class EquipWeaponByHandType
{
    public const WeaponByHand eUnknow = WeaponByHand.eUnknow;
}
