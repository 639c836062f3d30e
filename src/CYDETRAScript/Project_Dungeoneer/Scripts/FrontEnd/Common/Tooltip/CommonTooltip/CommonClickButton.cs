/*
 * When an enabled component is clicked, it records itself in the static curBtn. It then uses
 * reflection to find the public method named clickMethodName on its own runtime type, which must
 * take no parameters, calls it if found, and plays clickAudio.
 */
using UnityEngine;
using System.Reflection;

public class CommonClickButton : MonoBehaviour
{
    public string clickMethodName;

    public AudioClip clickAudio;

    public static CommonClickButton curBtn = null;

    protected void OnClick() {
        if (enabled) {
            // curBtn is set before the invoke so the called method can tell which button fired.
            curBtn = this;

            if (clickMethodName != null && clickMethodName.Length > 0) {
                System.Type funcType = this.GetType();
                MethodInfo method = funcType.GetMethod(clickMethodName);
                if (null != method) {
                    method.Invoke(this, null);
                }
            }

            if (clickAudio != null) {
                Singleton2Mono<AudioManager>.GetInstance().PlaySoundFx(clickAudio, 1.0f);
            }
        }
    }
}
