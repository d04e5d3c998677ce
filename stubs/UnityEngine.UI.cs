// Stand-in for Unity's UI package, which cannot run here: only the members that the game's scripts
// and the start call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color = new Color { a = 1 };
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        // A user's press: the listeners run only while the button is interactable.
        public void Press()
        {
            if (interactable) onClick.ForEach(listener => listener());
        }

        // Listeners added at run time are not copied, as in Unity.
        internal override Object Copy(Dictionary<Object, Object> map)
        {
            var copy = (Button)base.Copy(map);
            copy.onClick = new ButtonClickedEvent();
            return copy;
        }

        public class ButtonClickedEvent : List<Action>
        {
            public void AddListener(Action call) => Add(call);
        }
    }
}
