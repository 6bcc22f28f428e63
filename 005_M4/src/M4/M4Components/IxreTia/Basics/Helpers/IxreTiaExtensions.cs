/*
 * Maps a LoopSystemResult to whether its condition is held or filled, and to a display color. Both
 * are stateless extension methods, and the color depends only on the result and a running flag.
 */
using System.Drawing;

namespace M4.M4Components.IxreTia.Basics.Helpers
{
    public static class IxreTiaExtensions
    {
        /// <summary>
        /// Opaque green built from RGB (alpha defaults to 255), used as the running shade for buy
        /// results; DarkGreen is its non-running counterpart.
        /// </summary>
        public static readonly Color FlashyGreen = Color.FromArgb(0, 221, 0);

        /// <summary>
        /// True for a held buy condition (Result 1: BuyTrue, BuyFalse), a held sell condition
        /// (ReverseResult -1: SellTrue, SellFalse), BuyFill and SellFill.
        /// </summary>
        public static bool IsFulFilled(this LoopSystemResult result)
        {
            switch (result)
            {
                case LoopSystemResult.Idle:
                case LoopSystemResult.BuyNoFill:
                case LoopSystemResult.SellNoFill:
                case LoopSystemResult.SellError:
                case LoopSystemResult.BuyError:
                    return false;
                case LoopSystemResult.BuyTrue:
                case LoopSystemResult.BuyFalse:
                case LoopSystemResult.SellTrue:
                case LoopSystemResult.SellFalse:
                case LoopSystemResult.BuyFill:
                case LoopSystemResult.SellFill:
                    return true;
                // Removed states fall through to false just like default, so only the six buy and
                // sell states listed above ever return true.
                case LoopSystemResult.RemovedToBeInvalidated:
                case LoopSystemResult.RemovedToBeCanceled:
                case LoopSystemResult.RemovedToBeCanceled2:
                case LoopSystemResult.RemovedTimedOut:
                    return false;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Each outcome gets one hue, and isRunning picks its bright or dark shade; for example,
        /// BuyFill with isRunning false yields DarkGreen.
        /// </summary>
        public static Color ToColor(this LoopSystemResult result, bool isRunning)
        {
            // Transparent is never returned, because every branch, including default, assigns a
            // color.
            Color color = Color.Transparent;

            switch (result)
            {
                case LoopSystemResult.SellTrue:
                case LoopSystemResult.SellFalse:
                case LoopSystemResult.SellFill:
                    color = isRunning ? Color.Red : Color.DarkRed;
                    break;
                case LoopSystemResult.BuyTrue:
                case LoopSystemResult.BuyFalse:
                case LoopSystemResult.BuyFill:
                    color = isRunning ? FlashyGreen : Color.DarkGreen;
                    break;
                case LoopSystemResult.SellNoFill:
                case LoopSystemResult.BuyNoFill:
                    color = isRunning ? Color.DeepSkyBlue : Color.DarkBlue;
                    break;
                case LoopSystemResult.SellError:
                case LoopSystemResult.BuyError:
                    color = isRunning ? Color.Magenta : Color.DarkMagenta;
                    break;
                // Idle, removed and unlisted results share the no-fill colors, so they look the
                // same as BuyNoFill or SellNoFill.
                default:
                    color = isRunning ? Color.DeepSkyBlue : Color.DarkBlue;
                    break;
            }

            return color;
        }
    }
}
