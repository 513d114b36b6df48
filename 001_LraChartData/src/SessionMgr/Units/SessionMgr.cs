/*
 * Keeps the process-wide session manager in a static field. It offers a lookup that follows that
 * manager to its metadata data module and yields null while no manager is set.
 */
using System.Windows.Forms;


using GeneralClasses.Units;
using Lra_Functions.Units;
using MyIniFiles.Units;


using PCLoggerFactory.Units;
using Workarounds.Units;
using LraConfigUtils.Units;
using graphmetadatainfo.Units;
using AlertsConstants.Units;
using DiagAlertsExceptions.Units;
using LraConstants.Units;
using Borland.Vcl.Units;

namespace SessionMgr.Units
{
    public sealed class SessionMgr
    {
        /// <summary>
        /// Static and shared: whatever is assigned here is what every caller of the lookup below
        /// sees.
        /// </summary>
        public static TLra_SessionMgr GSessionMgr;

        /// <summary>
        /// Returns null when GSessionMgr is unset. Otherwise it walks ResultMgr, then
        /// GetMetadataHandle(), to MetadataModule, so the session manager must be assigned before
        /// callers expect a module.
        /// </summary>
        internal static metadata.TLra_MetadataDataModule GSessionMgrGetMetaDatDataModule()
        {
            metadata.TLra_MetadataDataModule result;

            if ( GSessionMgr != null )  {
               result = GSessionMgr.ResultMgr.GetMetadataHandle().MetadataModule;
            } else  {
               result = null;
            }

            return result;
        }
static SessionMgr()
        {
        }
        public static void xq()
        {
        }
    }
}
