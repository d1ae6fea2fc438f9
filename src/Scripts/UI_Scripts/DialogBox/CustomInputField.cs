/*
 * Puts the placeholder message back into the text field when editing ends with the field left
 * empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomInputField : MonoBehaviour
{
    public string placeHolderMessage;

    public Text textField;
    public void OnEndEdit()
    {
        if(textField.text == string.Empty)
        {
            textField.text = placeHolderMessage;
        }
    }
}
