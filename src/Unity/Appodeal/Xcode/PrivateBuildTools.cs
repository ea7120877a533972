/*
 * Groups string constants for Xcode asset-catalog requirements, namely device idiom, memory,
 * graphics feature set, size class and scale, along with two plain data holders for image slicing
 * and alignment. Each requirement class pairs a Key, or two keys for size class, with its allowed
 * values. DeviceTypeRequirement.Any is "universal", while the other Any members are empty strings.
 * ImageResizing and ImageAlignment are field-only types with no logic.
 */
using AppodealAds.Unity.Editor.BuildTools;

namespace Unity.Appodeal.Xcode
{
    using UnityEngine;
    using UnityEditor;
    using UnityEditor.iOS.Xcode;

    /// <summary>
    /// Key names the catalog entry, and the remaining members are the values it may take.
    /// </summary>
    internal class DeviceTypeRequirement
    {
        public static readonly string Key = "idiom";

        public static readonly string Any = "universal";
        public static readonly string iPhone = "iphone";
        public static readonly string iPad = "ipad";
        public static readonly string Mac = "mac";
        public static readonly string iWatch = "watch";
    }

    internal class MemoryRequirement
    {
        public static readonly string Key = "memory";

        public static readonly string Any = string.Empty;
        public static readonly string Mem1GB = "1GB";
        public static readonly string Mem2GB = "2GB";
    }

    internal class GraphicsRequirement
    {
        public static readonly string Key = "graphics-feature-set";

        public static readonly string Any = string.Empty;
        public static readonly string Metal1v2 = "metal1v2";
        public static readonly string Metal2v2 = "metal2v2";
    }

    internal class SizeClassRequirement
    {
        /// <summary>
        /// Height and width have separate keys but share the same set of values.
        /// </summary>
        public static readonly string HeightKey = "height-class";
        public static readonly string WidthKey = "width-class";

        public static readonly string Any = string.Empty;
        public static readonly string Compact = "compact";
        public static readonly string Regular = "regular";
    }

    internal class ScaleRequirement
    {
        public static readonly string Key = "scale";

        public static readonly string Any = string.Empty;
        public static readonly string X1 = "1x";
        public static readonly string X2 = "2x";
        public static readonly string X3 = "3x";
    }

    /// <summary>
    /// Holds the four edge insets plus how slicing and the center area behave.
    /// </summary>
    internal class ImageResizing
    {
        public enum SlicingType
        {
            Horizontal,
            Vertical,
            HorizontalAndVertical
        };

        public enum ResizeMode
        {
            Stretch,
            Tile
        };

        public int left;
        public int right;
        public int top;
        public int bottom;

        /// <summary>
        /// Defaults to slicing along both axes.
        /// </summary>
        public SlicingType type = SlicingType.HorizontalAndVertical;

        /// <summary>
        /// Left unset, this takes Stretch, the enum's first value.
        /// </summary>
        public ResizeMode centerResizeMode;

        public int centerWidth;
        public int centerHeight;
    }

    /// <summary>
    /// Carries the same four edge fields as ImageResizing, without the slicing or center settings.
    /// </summary>
    internal class ImageAlignment
    {
        public int left;
        public int right;
        public int top;
        public int bottom;
    }
}
