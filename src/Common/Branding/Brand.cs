using System.Collections.Generic;
using System.Drawing;

namespace IXRIRIX.Common.Branding
{
    /// <summary>
    /// The one default brand shipped with the program. A key with no value here leaves the
    /// designer's value in place.
    /// </summary>
    public static class Brand
    {
        private static readonly string[] ImageKeys =
        {
            "TelephonyActionMakeCallImage", "TelephonyActionMakeCallHoverImage",
            "PresenceShowImage", "PresenceShowHoverImage",
            "TelephonyActionTeamsImage", "TelephonyActionTeamsHoverImage",
            "TelephonyActionWebexImage", "TelephonyActionWebexHoverImage",
            "TelephonyActionConsultImage", "TelephonyActionConsultHoverImage",
            "TelephonyActionTransferImage", "TelephonyActionTransferHoverImage",
            "TelephonyActionPickupImage", "TelephonyActionPickupHoverImage",
            "TelephonyActionConferenceImage", "TelephonyActionConferenceHoverImage",
            "TelephonyActionCallbackEmailImage", "TelephonyActionCallbackEmailHoverImage",
            "TelephonyActionAddToFavouritesOffImage", "TelephonyActionAddToFavouritesOffHoverImage",
            "TelephonyActionAddToFavouritesOnImage", "TelephonyActionAddToFavouritesOnHoverImage",
            "GeneralDirectionIncomingImage", "GeneralDirectionOutgoingImage",
        };

        public static IDictionary<string, object> Values { get; } = Create();

        private static Dictionary<string, object> Create()
        {
            var values = new Dictionary<string, object>
            {
                ["GeneralHoverColor"] = Color.FromArgb(229, 241, 251),
                ["GeneralDarkHeaderBackColor"] = Color.FromArgb(52, 48, 115),
                ["PresenceSearchBackColor"] = Color.White,
                ["GeneralShowAkaBoolean"] = true,
                ["PreviewWindowShowEndpointBoolean"] = true,
                // The contact card's designer marks the notes box lime for the brand to replace.
                ["PreviewWindowNotesBackColor"] = Color.LightYellow,
            };

            // The art is missing: every brand image is a blank placeholder square.
            foreach (var key in ImageKeys)
            {
                var image = new Bitmap(24, 24);
                using (var graphics = System.Drawing.Graphics.FromImage(image))
                {
                    graphics.Clear(Color.Gainsboro);
                    graphics.DrawRectangle(Pens.Gray, 0, 0, 23, 23);
                }

                values[key] = image;
            }

            return values;
        }
    }
}
