/*
 * Holds options stored under the same SetOptions key scheme as the Visual Basic options class: a
 * private key per property, a default in the getter, and a write-through setter. The three
 * comment-prefix defaults are computed on each read from the current product name, and the
 * multiline-string choice is an enum read back through a two-entry name table.
 */
using System.Collections.Generic;

namespace Options
{
    public static class SharedOptions
    {
        private const string UseTargetTypedNewKey = "use_target_typed_new";
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static bool UseTargetTypedNew
        {
            get
            {
                return SetOptions.Get(UseTargetTypedNewKey, false);
            }
            set
            {
                SetOptions.Set(UseTargetTypedNewKey, value);
            }
        }

        private const string IndentWithTabsKey = "indent_with_tabs";
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static bool IndentWithTabs
        {
            get
            {
                return SetOptions.Get(IndentWithTabsKey, false);
            }
            set
            {
                SetOptions.Set(IndentWithTabsKey, value);
            }
        }

        private const string NotePrefixKey = "note_prefix";
        /// <summary>
        /// The default is built on every read from AppCore.CurrentProductName, uppercased with
        /// invariant culture so the result does not depend on the machine's culture, followed by "
        /// NOTE: ". A stored value replaces it entirely.
        /// </summary>
        public static string NotePrefix
        {
            get
            {
                return SetOptions.Get(NotePrefixKey, AppCore.CurrentProductName.ToUpperInvariant() + " NOTE: ");
            }
            set
            {
                SetOptions.Set(NotePrefixKey, value);
            }
        }

        private const string WarningPrefixKey = "warning_prefix";
        public static string WarningPrefix
        {
            get
            {
                // Same construction as the note prefix, with the " WARNING: " suffix.
                return SetOptions.Get(WarningPrefixKey, AppCore.CurrentProductName.ToUpperInvariant() + " WARNING: ");
            }
            set
            {
                SetOptions.Set(WarningPrefixKey, value);
            }
        }

        private const string TaskPrefixKey = "task_prefix";
        public static string TaskPrefix
        {
            get
            {
                return SetOptions.Get(TaskPrefixKey, AppCore.CurrentProductName.ToUpperInvariant() + " TODO TASK: ");
            }
            set
            {
                SetOptions.Set(TaskPrefixKey, value);
            }
        }

        private const string FileHeaderTextKey = "file_header_text";
        public static string FileHeaderText
        {
            get
            {
                // Defaults to an empty string.
                return SetOptions.Get(FileHeaderTextKey, "");
            }
            set
            {
                SetOptions.Set(FileHeaderTextKey, value);
            }
        }

        private const string MultilineStringConversionKey = "multiline_string_conversion";
        /// <summary>
        /// Default member is VerbatimString. The table below maps stored names back to values.
        /// </summary>
        public static MultilineStringConversion MultilineStringConversionSetting
        {
            get
            {
                return SetOptions.Get<MultilineStringConversion>(MultilineStringConversionKey, nameof(MultilineStringConversion.VerbatimString), MultilineStringConversionDictionary);
            }
            set
            {
                SetOptions.Set<MultilineStringConversion>(MultilineStringConversionKey, value);
            }
        }

        /// <summary>
        /// Only VerbatimString and RawStringLiteral appear here. Because the keys come from nameof,
        /// they follow the enum member names.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, MultilineStringConversion> MultilineStringConversionDictionary = new Dictionary<string, MultilineStringConversion>()
        {
            { nameof(MultilineStringConversion.VerbatimString), MultilineStringConversion.VerbatimString},
            { nameof(MultilineStringConversion.RawStringLiteral), MultilineStringConversion.RawStringLiteral },
        };
    }

}
