/*
 * Limits an InputField by a weighted length in which characters from U+4E00 to U+9FBA count two
 * and all others count one, while characterLimit caps the raw count at the same number. A typed
 * character is dropped, by returning '\0', when the existing text plus that character would exceed
 * _charLimit. A limit of 0 or less attaches no check.
 */
using JetBrains.Annotations;
using UnityEngine.UI;
using UnityEngine;

[RequireComponent(typeof(InputField))]
public class InputFieldLimit : MonoBehaviour
{
    private InputField _inputField;

    [SerializeField]
    private int _charLimit = 40;

    private void Awake()
    {
        _inputField = GetComponent<InputField>();
        _inputField.characterLimit = _charLimit;
        if (_charLimit > 0)
        {
            _inputField.onValidateInput += OnValidateInput;
        }
    }
    
    private char OnValidateInput(string text, int charIndex, char addedChar)
    {
        int charCountExist = 0;
        for (int i = 0; i < text.Length; i++)
        {
            charCountExist += GetCount(text[i]);
        }
        charCountExist += GetCount(addedChar);
        // With a limit of 40, text weighing 38 accepts one more two-unit character (40) and then
        // rejects the next.
        if (charCountExist > _charLimit)
        {
            return '\0';
        }
        return addedChar;
    }

    /// <summary>
    /// 是否包含汉字
    /// </summary>
    /// <returns></returns>
    private int GetCount(char c)
    {
        if (((int)c) >= 0x4E00 && ((int)c) < 0x9FBB)
        {
            return 2;
        }
        return 1;
    }
}
