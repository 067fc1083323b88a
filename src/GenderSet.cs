/*
 * Stores the choice as 0 for male and 1 for female, highlights that button, and enables the next
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenderSet : MonoBehaviour {

    public Image[] sexBtn;
    public Selectable btnNext;
    
    public void SetSex(bool male)
    {
        TortureController.sex = male ? 0 : 1;
        sexBtn[TortureController.sex].color = Color.yellow;
        sexBtn[1-TortureController.sex].color = Color.white;
        btnNext.interactable = true;        
    }
}
