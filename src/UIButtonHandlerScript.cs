/*
 * Moves a UI button to a target anchored position when it is selected, and back to its starting
 * position when any button is selected. OnSelect first broadcasts "DeSelect", so every listening
 * button, this one included, resets; then this one moves if canMove. It listens only while
 * enabled.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIButtonHandlerScript : MonoBehaviour
{
    private Sprite normalSprite, highLightedSprite;
     private Image buttonImage;
    public bool canMove;
    public Vector3 targetPosition;
    Vector3 initialPosition;
    UnityEngine.Events.UnityAction onDeselectListener;
    void Awake()
    {
        // The delegate is created once, so StopListening receives the same instance that
        // StartListening registered.
        onDeselectListener = new UnityEngine.Events.UnityAction(OnDeselect);
    }
    private void OnEnable()
    {
        EventManager.StartListening("DeSelect", onDeselectListener);
    }
    private void OnDisable()
    {
        EventManager.StopListening("DeSelect", onDeselectListener);
    }
    private void Start()
    {
        // The start position is recorded before StoryButton is moved, so deselecting returns it to
        // its layout spot.
        initialPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        if (transform.name =="StoryButton"&&canMove)
        {
            gameObject.GetComponent<RectTransform>().anchoredPosition = targetPosition;
        }
    }

    void OnDeselect()
    {
        gameObject.GetComponent<RectTransform>().anchoredPosition = initialPosition;
    }
    public void OnSelect()
    {
        EventManager.TriggerEvent("DeSelect");
        if (canMove)
        {
            gameObject.GetComponent<RectTransform>().anchoredPosition = targetPosition;
        }
    }



}
