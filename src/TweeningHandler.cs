/*
 * Plays DOTweenAnimation tweens on a given object, forward or backward. The static reference is
 * set in Start.
 */
using UnityEngine;
using DG.Tweening;

public class TweeningHandler : MonoBehaviour {

    public static TweeningHandler tweeingInstance;
    void Start () {
        tweeingInstance = this;
    }

    public void PlayTween (GameObject currentGameObject) {
        // The tween is built before playing. Each call rebuilds it from the component's settings.
        currentGameObject.GetComponent<DOTweenAnimation> ().CreateTween ();
        currentGameObject.GetComponent<DOTweenAnimation> ().DOPlay ();
    }

    public void PlayBackwardTween (GameObject currentGameObject) {
        currentGameObject.GetComponent<DOTweenAnimation> ().DOPlayBackwards ();
    }
}
