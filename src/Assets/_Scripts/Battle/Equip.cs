/*
 * Clicking a piece of equipment that is not already in a slot hides it, stores it in EquipDatabase
 * for the current hero, links the returned id and owner, then passes it to PickUpEquip.
 */
using UnityEngine;

public class Equip : MonoBehaviour
{
    public EquipAttribute attr;
    public bool isInSlot = true;

    private void OnClick()
    {
        if (isInSlot) {
            return;
        }

        gameObject.SetActive(false);
        Hero hero = Hero.GetCurHero();
        if (hero) {
            int userEquipId = EquipDatabase.AddEquip(hero.userHeroId, attr);
            attr.userEquipId = userEquipId;
            attr.owner = hero;
            hero.PickUpEquip(attr);
            Singleton2Mono<AudioManager>.GetInstance().PlayPickBox();
        }
    }
}
