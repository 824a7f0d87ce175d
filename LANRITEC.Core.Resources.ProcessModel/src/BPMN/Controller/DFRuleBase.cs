/*
 * Base for rule checks: a subclass overrides OnTest, and callers run Test, which returns the
 * result or, when ThrowExceptionOnError is set, turns a failure into a BPTreeException carrying
 * ErrorString.
 */
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Controller
{
    public abstract class DFRuleBase
    {
        #region Members
        #region fErrorString

        private string fErrorString;

        #endregion fErrorString
        #region ThrowExceptionOnError

        public bool ThrowExceptionOnError
        {
            get
            {
                return fThrowOnError;
            }
            set
            {
                fThrowOnError = value;
            }
        }
        private bool fThrowOnError = false;

        #endregion ThrowExceptionOnError
        #endregion Members
        #region Constructor

        public DFRuleBase()
            : base()
        {
            // Sets the default message, so a failed rule whose subclass never sets ErrorString
            // still reports text.
            XDFRuleBase();
        }
        protected void XDFRuleBase()
        {
            fErrorString = "Unspecified rule";
        }
        #endregion Constructor
        #region Methods

        /// <summary>
        /// The base rule always passes; a subclass must override this for Test to ever fail.
        /// </summary>
        protected virtual bool OnTest() { return true; }
        public bool Test()
        {
            if (OnTest())
                return true;
            else
            {
                if (fThrowOnError)
                    throw new BPTreeException(new Status(StatusSeverities.Error, "DFRuleBase", 0, fErrorString, null));
                return false;
            }
        }
        public string ErrorString
        {
            get
            {
                return fErrorString;
            }
            set
            {
                fErrorString = value;
            }
        }
        #endregion
      }
}
