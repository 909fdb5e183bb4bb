// Stand-in for BELNOLIOCommonClasses.Helpers.CommonApplicationCommandLines and
// BELNOLIOCommonClasses.Models.ActionTypes from the maker's library, which can't be had.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELNOLIOCommonClasses.Models
{
    public class ActionTypes
    {
    }
}

namespace BELNOLIOCommonClasses.Helpers
{
    public class CommonApplicationCommandLines
    {
        /// <summary>Switch to action.</summary>
        public static readonly Dictionary<string, int> AppCommandActions = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Action to switch.</summary>
        public static readonly Dictionary<int, string> AppActionTypeCommands = new Dictionary<int, string>();

        /// <summary>Action to its help text.</summary>
        public static readonly Dictionary<int, string> AppAppActionTypeCommands = new Dictionary<int, string>();

        /// <summary>
        /// One line for each switch: the switch and its help text.
        /// </summary>
        public static string GetHelpText()
        {
            return String.Join(Environment.NewLine,
                AppActionTypeCommands.Select(c => c.Value + " - " + AppAppActionTypeCommands[c.Key]));
        }
    }
}
