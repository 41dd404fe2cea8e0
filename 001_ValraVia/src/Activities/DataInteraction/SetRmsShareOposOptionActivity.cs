/*
 * A result activity with a Boolean ShareOposOption, which is a plain get/set over a private
 * backing field, and a settable configuration repository; Execute returns a Boolean.
 */
using ValraVia.Activities.Support;
using ValraVia.Data.RMS.Repositories;

namespace ValraVia.Activities.DataInteraction
{
    public class SetRmsShareOposOptionActivity : IResultActivity<bool>
    {
        private bool _ShareOposOption;

        /// <summary>
        /// Returns true whatever ShareOposOption or ConfigurationRepository hold.
        /// </summary>
        public bool Execute()
        {
            return true;
        }

        public bool ShareOposOption
            {
                get
                    {
                        return _ShareOposOption;
                    }
                set
                    {
                        _ShareOposOption = value;
                    }
            }

        public IConfigurationRepository ConfigurationRepository { get; set; }
    }
}
