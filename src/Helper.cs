using System;
using System.ComponentModel;
using System.Linq;

namespace PriraRix
{
    internal static class Helper
    {
        /// <summary>
        /// The member's [Description] text, or its name where it has none.
        /// </summary>
        internal static string Description(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return attribute?.Description ?? value.ToString();
        }
    }
}
