// A stand-in for the Unity engine: its value types, maths, attributes and layout calls.
using System;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public enum TextAnchor
    {
        MiddleLeft,
        MiddleCenter
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max)
        {
            return Math.Min(Math.Max(value, min), max);
        }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class Canvas : Component
    {
        // There is no layout engine here, so there is nothing to update.
        public static void ForceUpdateCanvases()
        {
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Unity arranges a layout group's children; here the settings are only stored.
    /// </summary>
    public class HorizontalLayoutGroup : Component
    {
        public TextAnchor childAlignment;
        public float spacing;
    }

    public static class LayoutRebuilder
    {
        // There is no layout engine here, so there is nothing to rebuild.
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TextMeshPro : Component
    {
        public string text = "";

        // The text has no mesh here.
        public void ForceMeshUpdate(bool ignoreActiveState)
        {
        }
    }

    public class TextMeshProUGUI : Component
    {
        public string text = "";
    }

    public class TMP_Dropdown : Component
    {
        /// <summary>
        /// Unlike TMP_Dropdown, setting value here neither clamps it to the options nor raises
        /// onValueChanged.
        /// </summary>
        public int value;
    }
}
