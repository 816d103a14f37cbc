/*
 * Grades a three-animal matching exercise. Each press sends an index to CompareAnswer, which swaps
 * that button's sprite and counts right picks in the shared
 * Gameplay_Script_Handler.gsh.options_count. At a count of 3 the OK button appears, and
 * Complete_Pressed finishes the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeWorkHandler : MonoBehaviour
{

    /// <summary>
    /// Values 0–2 index all four arrays directly; the _Wrong values are offset by 3 onto the same
    /// animal slots.
    /// </summary>
    private enum Options
    { 
        Cat,
        Dog,
        Owl,
        Cat_Wrong,
        Dog_Wrong,
        Owl_Wrong
        
    }


    public Sprite[] RightTexture;
    public Sprite[] WrongTextures;

    public Button[] RightButtons;
    public Button[] WrongButtons;
    public GameObject Ok_Button;
    public GameObject mStudyCanvas;
    
    public void CompareAnswer(int value) {

        // A right pick disables its wrong twin, so a second press of the same animal counts no more.
        if ((value == (int)Options.Cat || value == (int)Options.Dog || value == (int)Options.Owl) && WrongButtons[value].interactable) { 
           
            RightButtons[value].gameObject.GetComponent<Image>().overrideSprite = RightTexture[value];
            WrongButtons[value].interactable = false;
            Gameplay_Script_Handler.gsh.options_count ++;
        }

        if (value == (int)Options.Cat_Wrong || value == (int)Options.Dog_Wrong || value == (int)Options.Owl_Wrong) {

            // Subtracting 3 maps a wrong pick to its animal, e.g. Dog_Wrong (4) to slot 1; the
            // counter stays unchanged.
            WrongButtons[value - 3].gameObject.GetComponent<Image>().overrideSprite = WrongTextures[value - 3];

        }

        

        if (Gameplay_Script_Handler.gsh.options_count == 3)
        {
            Ok_Button.SetActive(true);
        }
        
    }



  
    public void Complete_Pressed() {

        // Rechecks the count before fading out and hiding the study canvas.
        if (Gameplay_Script_Handler.gsh.options_count == 3)
        {
            Gameplay_Script_Handler.gsh.fadeToBlack.SetActive(true);
     
            Gameplay_Script_Handler.gsh.level_complete_dailoug_delay();

           

            mStudyCanvas.SetActive(false); 
        }
        
    }

}
