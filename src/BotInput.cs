/*
 * Supplies steering in the range -1 to 1 from the keyboard and routes it through BotController
 * depending on its mode. In record mode the keyboard value is returned and recorded, in playback
 * mode the recording's value replaces it, and otherwise the keyboard value is returned unchanged.
 */
using UnityEngine;

/// <summary>
/// This controller chooses between normal input and record input
/// </summary>
public class BotInput : MonoBehaviour,IinputSource
{
    public float GetInput()
    {
        float input = GetInputEditor();

        if (BotController.Instance.currentMode == BotController.BotControllerMode.record)
        {
            BotController.Instance.RecordInput(input,this.transform.position);
        }else if (BotController.Instance.currentMode == BotController.BotControllerMode.playback)
        {
            input=BotController.Instance.GetInput();
        }
        
        return input;
    }

    #region PURE INPUT

    private float GetInputEditor()
    {
        float inputAmount = 0;

        // Right (arrow or D) is checked first, so holding both directions steers right.
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            inputAmount = 1;
        }
        else if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            inputAmount = -1;
        }

        return inputAmount;
    }
    
    #endregion
}
