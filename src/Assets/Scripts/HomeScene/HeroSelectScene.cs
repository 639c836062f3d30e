/*
 * Fills the hero list when the selection scene starts. The "skills_pic" child serves as a template
 * that is cloned once per hero the user owns, and each clone is bound to its hero. The template is
 * destroyed afterwards so only the clones remain.
 */
using UnityEngine;

public class HeroSelectScene : MonoBehaviour {	
	private void Start () {
        Singleton2Mono<AudioManager>.GetInstance().PlayMainBg();
        var heroList = GameObject.Find("hero_list");
        if (heroList != null)
        {
            var trans = heroList.transform.Find("skills_pic");
            var go = trans.gameObject;
            var activeHeroId = 0;
            var attr = HeroDatabase.GetAllUserHero(GameData.jalravikId);
            activeHeroId = HeroDatabase.GetActiveHeroId(GameData.jalravikId);
            for (var i = 0; i < attr.Count; ++i)
            {
                var hero = attr[i];
                var sub = Object.Instantiate(go);
                sub.name = "skill_pic_" + i;
                sub.transform.parent = heroList.transform;
                sub.transform.localScale = go.transform.localScale;
                // Clones are laid out in a row 350 units apart; for example, the third hero (i =
                // 2) sits 700 units to the right of the template.
                sub.transform.localPosition = new Vector3(go.transform.localPosition.x + 350 * i,
                    go.transform.localPosition.y,
                    go.transform.localPosition.z);
                var heroTag = sub.GetComponent<HeroSelectAvatarButton>();
                if (heroTag != null)
                {
                    heroTag.attr = hero;
                }

                var heroSprite = sub.GetComponent<UISprite>();
                // Hero id 2 gets its own avatar sprite; every other hero shares a single sprite.
                if (hero.id == 2)
                {
                    heroSprite.spriteName = "ibtn_playeridle";
                }
                else
                {
                    heroSprite.spriteName = "ibtn_skill_6_pressed";
                }

                if (activeHeroId == hero.id)
                {
                    // Simulates a click on the active hero's avatar so the detail panel starts
                    // filled with that hero.
                    sub.SendMessage("OnClick");
                }
            }

            NGUITools.Destroy(go);
        }
	}

	private void Update () {
		
	}
}
