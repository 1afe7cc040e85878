/*
 * Prepares a pet on Awake by adding a csPetAI, making its BoxCollider a trigger and loading stand
 * and attack clips from the scene's csSetting. While enabled, it listens for
 * GameModel.OnStartLoadMap, and when that event fires it switches off the animation, the AI and
 * itself.
 */
using UnityEngine;

[AddComponentMenu("Zenmebex/csPet")]
public class csPet : MonoBehaviour {
    public Animation _animation;
    public csPetAI _petAI;
    void Awake(){
        petSetting();
    }
    public void OnEnable() {
        GameModel.OnStartLoadMap += OnLoadMap;
    }
    public void OnDisable() {
        GameModel.OnStartLoadMap -= OnLoadMap;
    }
    void OnLoadMap() {
        _animation.enabled = false;
        _petAI.enabled = false;
        enabled = false;
    }
    void petSetting(){
        csSetting setting = FindObjectOfType<csSetting>();
        _petAI = gameObject.AddComponent<csPetAI>();
        GetComponent<BoxCollider>().isTrigger = true;
        // Clips are registered only when both an Animation component and a csSetting exist.
        if (gameObject.GetComponent<Animation>() != null && setting != null){
            _animation = GetComponent<Animation>();
            _animation.wrapMode = WrapMode.Default;
            _animation.AddClip (setting.petStand01, csSetting.petStand01Animation);
            _animation[csSetting.petStand01Animation].wrapMode = WrapMode.Loop;
            _animation.AddClip (setting.petAttack01, csSetting.petAttack01Animation);
            _animation[csSetting.petAttack01Animation].wrapMode = WrapMode.Once;
            // Keeps either clip from starting on its own; each must be played by name.
            _animation.playAutomatically = false;
        }
    }
}
