namespace ValraVia.Tool.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
            {
            }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
            {
                get
                    {
                        return null;
                    }
            }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
            {
                get
                    {
                        return null;
                    }
                set
                    {
                    }
            }

        internal static string AbortStatusLabelText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string AdAppliedSuccessMessageText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string AdModeCaptionText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string AdOptionCycleAdOnce
            {
                get
                    {
                        return null;
                    }
            }

        internal static string AdOptionCyleAdRepeat
            {
                get
                    {
                        return null;
                    }
            }

        internal static string AdOptionDisableAd
            {
                get
                    {
                        return null;
                    }
            }

        internal static string AdOptionDisplaySingleAd
            {
                get
                    {
                        return null;
                    }
            }

        internal static string AdOptionDisplaySingleAdChange
            {
                get
                    {
                        return null;
                    }
            }

        internal static string AdSelectionMessageText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string AdSettingErrorMessageText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string AdTurnedOffMessageText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string CancelledStatusLableText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string CompletedStatusLableText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string CopyStatusLabelText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string DownloadErrorCaptionText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string DownloadErrorMessageText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string DownloadWaitMessageText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string ImageErrorCaptionText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string ImageFilter
            {
                get
                    {
                        return null;
                    }
            }

        internal static string ImageNameErrorMessageText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string ImageRegexFilter
            {
                get
                    {
                        return null;
                    }
            }

        internal static string ImageResolutionErrorMessageText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string RebootTerminalCaptionText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string TerminalComErrorMessageText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string TerminalConnErrorMessageText
            {
                get
                    {
                        return null;
                    }
            }

        internal static string TerminalErrorCaptionText
            {
                get
                    {
                        return null;
                    }
            }
    }
}
