using System.Collections.Generic;

namespace Options
{
    public static class SharedOptions
    {
        private const string UseTargetTypedNewKey = "use_target_typed_new";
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

        private const string MultilineStringConversionKey = "multiline_string_conversion";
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

        private static readonly IReadOnlyDictionary<string, MultilineStringConversion> MultilineStringConversionDictionary = new Dictionary<string, MultilineStringConversion>()
        {
            { nameof(MultilineStringConversion.VerbatimString), MultilineStringConversion.VerbatimString},
            { nameof(MultilineStringConversion.RawStringLiteral), MultilineStringConversion.RawStringLiteral },
        };
    }

}
