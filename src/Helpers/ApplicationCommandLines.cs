/*
 * Registers the two command-line switches that open the import window, one for an order and one
 * for an offer. Each switch is mapped to an action number, each number back to its switch, and
 * each number to a help text.
 */
using BELNOLIO.Adk;
using BELNOLIOCommonClasses.Logging;
using BELNOLIOCommonClasses.Models;
using pConOrderImport.Properties;

namespace pConOrderImport.Helpers
{
    public class ApplicationCommandLines : BELNOLIOCommonClasses.Helpers.CommonApplicationCommandLines
    {
        public class ActionType : BELNOLIOCommonClasses.Models.ActionTypes
        {
            /// <summary>
            /// Action numbers 1 and 2 stand for order import and offer import in all three maps
            /// below.
            /// </summary>
            public const int ImportpConOrderAction = 1;
            public const int ImportpConOfferAction = 2;
        }

        public static void AddAppCommandActions()
        {
            AppCommandActions.Add("/importorder", ActionType.ImportpConOrderAction);
            AppCommandActions.Add("/importoffer", ActionType.ImportpConOfferAction);

            AppActionTypeCommands.Add(ActionType.ImportpConOrderAction, "/importorder");
            AppActionTypeCommands.Add(ActionType.ImportpConOfferAction, "/importoffer");

            AppAppActionTypeCommands.Add(ActionType.ImportpConOrderAction, "Visar fönster för att skapa en order från en pCon-fil.");
            AppAppActionTypeCommands.Add(ActionType.ImportpConOfferAction, "Visar fönster för att skapa en offert från en pCon-fil.");
        }
    }
}
