/*
 * A fixed table that pairs option types with the lowercase titles the app shows for them. It is
 * built once, when the class is first touched. It is exposed only as a read-only list, so callers
 * can read it but have no Add or Remove to call. An entry is found by matching its OptionType; the
 * list has no index by type.
 */
using System.Collections.Generic;
using NORVARIO.SelfCare.App.Enums;

namespace NORVARIO.SelfCare.App.Domain.Options
{
    /// <summary>
    /// Every kind of option the app can show, with the title its list entry and details page
    /// carry. Each OptionTypeEnum value appears once.
    /// </summary>
    public static class AvailableOptions
    {
        /// <summary>
        /// Holds eighteen entries, kept in the order written here. Readonly stops the field from
        /// being pointed at another list, and IReadOnlyList hides the list's mutators. A new option
        /// type needs a line here before it gets a title.
        /// </summary>
        public static readonly IReadOnlyList<OptionItem> OptionCollection = new List<OptionItem>
        {
            new OptionItem { OptionType = OptionTypeEnum.MessageOption, OptionTitle = "sporočila" },
            new OptionItem { OptionType = OptionTypeEnum.CallOption, OptionTitle = "klici" },
            new OptionItem { OptionType = OptionTypeEnum.Data, OptionTitle = "prenos podatkov" },
            new OptionItem { OptionType = OptionTypeEnum.RoamingOption, OptionTitle = "gostovanje" },
            new OptionItem { OptionType = OptionTypeEnum.PublicAdministrationOption, OptionTitle = "javna uprava" },
            new OptionItem { OptionType = OptionTypeEnum.OtherOption, OptionTitle = "ostale opcije" },
            new OptionItem { OptionType = OptionTypeEnum.TvThemeOption, OptionTitle = "tematski programi" },
            new OptionItem { OptionType = OptionTypeEnum.ThematicPackagesOption, OptionTitle = "tematski paketi" },
            new OptionItem { OptionType = OptionTypeEnum.TvExclusiveOption, OptionTitle = "ekskluzivni programi" },
            new OptionItem { OptionType = OptionTypeEnum.TvOtherOption, OptionTitle = "ostale tv opcije" },
            new OptionItem { OptionType = OptionTypeEnum.TvVodOption, OptionTitle = "videoteka" },
            new OptionItem { OptionType = OptionTypeEnum.InternetSpeed, OptionTitle = "hitrost interneta" },
            new OptionItem { OptionType = OptionTypeEnum.MobiaTv, OptionTitle = "mobilna tv" },
            new OptionItem { OptionType = OptionTypeEnum.SimplOptions, OptionTitle = "simpl opcije" },
            new OptionItem { OptionType = OptionTypeEnum.PrepaidBundle, OptionTitle = "predplačniški paketi" },
            new OptionItem { OptionType = OptionTypeEnum.A1Play, OptionTitle = "play" },
            new OptionItem { OptionType = OptionTypeEnum.A1PlayPrepaid, OptionTitle = "play za predplačnike" },
            new OptionItem { OptionType = OptionTypeEnum.TvOtherOptionsFixCustom, OptionTitle = "ostale tv opcije po meri" }
        };
    }
}
