// Stands in for Unity's UI package (UnityEngine.UI): the widgets' state; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        public int fontSize = 14;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool raycastTarget = true;
        [SerializeField] float fill = 1f;

        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Dropdown : MonoBehaviour
    {
        public int value;
        public List<OptionData> options = new List<OptionData>();

        public void ClearOptions() => options.Clear();
        /// <summary>
        /// Does nothing here; Unity's Dropdown updates its caption text and image from value.
        /// </summary>
        public void RefreshShownValue() { }

        [Serializable]
        public class OptionData
        {
            public string text;
        }
    }
}
