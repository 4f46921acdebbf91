/*
 * Steps a slider by 0.1 on each keyboard or gamepad move event, counting from preValue, which
 * follows every value change so steps continue from where a drag left off.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using UnityEngine.UI;
public class SliderOnMove : MonoBehaviour, IEventSystemHandler, IMoveHandler, IEndDragHandler
{
    public Slider AudioSlider;
    private float step = 0.1f;
    private float preValue = 0;
    void Awake()
    {
        AudioSlider = GetComponent<Slider>();
        if (AudioSlider)
        {
            preValue = AudioSlider.value;
            // The value put on the slider later, such as the saved level, is where steps start.
            AudioSlider.onValueChanged.AddListener(v => preValue = v);
        }        
    }    
    public void OnMove(AxisEventData eventData)
    {
        if (eventData.moveDir == MoveDirection.Left || Input.GetKeyDown(KeyCode.A))
        {
            AudioSlider.value = preValue - step;
        }
        else if (eventData.moveDir == MoveDirection.Right || Input.GetKeyDown(KeyCode.D))
        {
            AudioSlider.value = preValue + step;
        }

        // The slider clamps to its range, so with a minimum of 0 a Left move from 0.05 gives 0,
        // and preValue takes that clamped value.
        preValue = AudioSlider.value;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        preValue = AudioSlider.value;
    }
}
