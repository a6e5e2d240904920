/*
 * Describes how presence icons and avatars are drawn: their sizes, whether and in what colour the
 * small hook-state icon gets a border, and where that icon sits on an avatar. Each avatar profile
 * owns its own hook-state icon profile, which is set through its properties. The provider
 * interfaces declare no members.
 */
using IXRIRIX.Common.Graphics.Primitives;

namespace IXRIRIX.Presentation.Misc
{
    /// <summary>How the small hook-state (presence) icon is drawn.</summary>
    public class HookStateImageProfile
    {
        /// <summary>
        /// Always is the only member and has the value 0, so a new profile's DrawBorder reads
        /// Always until it is set.
        /// </summary>
        public enum DrawBorderMode
        {
            Always,
        }

        public UcSizeF ImageSize { get; set; }

        public DrawBorderMode DrawBorder { get; set; }

        public UcColor BorderColor { get; set; }
    }

    /// <summary>How an avatar with its hook-state icon is drawn.</summary>
    public class HookStateThumbnailImageProfile
    {
        public UcSizeF ImageSize { get; set; }

        /// <summary>
        /// Get-only and created with the owner, so each thumbnail profile has its own icon profile;
        /// callers change its properties and cannot replace it.
        /// </summary>
        public HookStateImageProfile HookStateIcon { get; } = new HookStateImageProfile();

        public bool DrawBorder { get; set; }

        public UcPointF HookStateOffset { get; set; }
    }

    public class ThumbnailImageProfile
    {
        public UcSizeF ImageSize { get; set; }
    }

    public class AvailabilityImageProfile
    {
        public UcSizeF Size { get; set; }
    }

    public interface IAddinActionImageProfileProvider
    {
    }

    public interface IAddinImageProfileProvider
    {
    }

    public interface IHookStateThumbnailImageProfileProvider
    {
    }

    public interface IHookStateImageProfileProvider
    {
    }

    public interface IThumbnailImageProfileProvider
    {
    }

    public interface IAvailabilityImageProfileProvider
    {
    }

    public class PerAddinActionImageProfileProvider : IAddinActionImageProfileProvider
    {
        public PerAddinActionImageProfileProvider(UcSizeF size, UcColor background, int padding)
        {
        }
    }
}
