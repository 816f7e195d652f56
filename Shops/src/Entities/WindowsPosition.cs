namespace Shops.Entities
{
    /// <summary>
    /// Two-letter codes for where a window is placed; "XX" means the window position is not
    /// controlled.
    /// </summary>
    public class WindowsPosition
    {
        /// <summary>
        /// Upper left point constant
        /// </summary>
        public const string UpperLeftPoint = "UL";
        /// <summary>
        /// Lower left point constant
        /// </summary>
        public const string LowerLeftPoint = "LL";
        /// <summary>
        /// Upper right point constant
        /// </summary>
        public const string UpperRightPoint = "UR";
        /// <summary>
        /// Lower right point constant
        /// </summary>
        public const string LowerRightPoint = "LR";
        /// <summary>
        /// Center Screen point constant
        /// </summary>
        public const string CenterScreen = "CS";
        /// <summary>
        /// With no window control constant
        /// </summary>
        public const string WithNoWindowControl = "XX";
    }
}
