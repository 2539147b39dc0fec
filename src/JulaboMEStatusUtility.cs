/*
 * Holds one shared table that maps the circulator's numeric status codes to display text, reached
 * through Instance.JMELUStatus.StatusMessageDic. It also stores a spec, which is only handed back
 * through GetJulaboMESpec.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace WingSALD_II.JMEUtility
{
    public class JulaboMEStatusUtility
    {
        private static readonly JulaboMEStatusUtility _instance = new JulaboMEStatusUtility();
        private static IJulaboMESpec Spec = null;

        public static JulaboMEStatusUtility Instance
        {
            get
            {
                return _instance;
            }
        }
        /// <summary>
        /// Public field, so callers can replace it or edit its dictionary, and every user of
        /// Instance sees the change.
        /// </summary>
        public JulaboMELinkUnitStatus JMELUStatus = new JulaboMELinkUnitStatus();

        private JulaboMEStatusUtility()
        {
        }

        ~JulaboMEStatusUtility()
        {
        }

        public static void SetSettingsSpec(IJulaboMESpec Spec)
        {
            JulaboMEStatusUtility.Spec = Spec;
        }

        public IJulaboMESpec GetJulaboMESpec()
        {
            return Spec;
        }


        /// <summary>
        /// Built per instance, so each new JulaboMELinkUnitStatus carries its own editable copy of
        /// the table.
        /// </summary>
        public class JulaboMELinkUnitStatus
        {
            /// <summary>
            /// Keyed by status code; adding a key that is already present would throw
            /// ArgumentException while the table is built.
            /// </summary>
            public Dictionary<int, string> StatusMessageDic;

            public JulaboMELinkUnitStatus()
            {
                if (StatusMessageDic == null)
                {
                    // Codes 0 to 3 are stop and start states, and negative codes are alarms,
                    // warnings and command errors, each text prefixed with its code. The numbering
                    // has gaps, such as -16 to -19 and -26 to -29, so indexing with an unlisted
                    // code throws KeyNotFoundException, while TryGetValue returns false.
                    StatusMessageDic = new Dictionary<int, string>();
                    StatusMessageDic.Add(0, "00 MANUAL STOP");
    StatusMessageDic.Add(1, "01 MANUAL START");
    StatusMessageDic.Add(2, "02 REMOTE STOP");
    StatusMessageDic.Add(3, "03 REMOTE START");
    StatusMessageDic.Add(-1, "-01 LOW LEVEL ALARM");
    StatusMessageDic.Add(-2, "-02 REFRIGERATOR ALARM");
    StatusMessageDic.Add(-3, "-03 EXCESS TEMPERATURE WARNING");
    StatusMessageDic.Add(-4, "-04 LOW TEMPERATURE WARNING");
    StatusMessageDic.Add(-5, "-05 WORKING SENSOR ALARM");
    StatusMessageDic.Add(-6, "-06 SENSOR DIFFERENCE ALARM");
    StatusMessageDic.Add(-7, "-07 I2C-BUS ERROR");
    StatusMessageDic.Add(-8, "-08 INVALID COMMAND");
    StatusMessageDic.Add(-9, "-09 COMMAND NOT ALLOWED IN CURRENT OPERATING MODE");
    StatusMessageDic.Add(-10, "-10 VALUE TOO SMALL");
    StatusMessageDic.Add(-11, "-11 VALUE TOO LARGE");
    StatusMessageDic.Add(-12, "-12 TEMPERATURE MEASUREMENT ALARM");
    StatusMessageDic.Add(-13, "-13 WARNING: VALUE EXCEEDS TEMPERATURE LIMITS");
    StatusMessageDic.Add(-14, "-14 EXCESS TEMPERATURE PROTECTOR ALARM");
    StatusMessageDic.Add(-15, "-15 EXTERNAL SENSOR ALARM");
    StatusMessageDic.Add(-20, "-20 WARNING: CLEAN CONDENSER OR CHECK COOLING WATER CIRCUIT OF REFRIGERATOR");
    StatusMessageDic.Add(-21, "-21 WARNING:COMPRESSOR STAGE 1 DOES NOT WORK");
    StatusMessageDic.Add(-22, "-22 WARNING: COMPRESSOR STAGE 2 DOES NOT WORK");
    StatusMessageDic.Add(-23, "-23 WARNING:HIGH TEMPERATURE ON COMPRESSOR STAGE 1");
    StatusMessageDic.Add(-24, "-24 WARNING:HIGH TEMPERATURE ON COMPRESSOR STAGE 2");
    StatusMessageDic.Add(-25, "-25 REFRIGERATOR WARNING");
    StatusMessageDic.Add(-30, "-30 CONFIGURATION ERROR:CONFIRM BY PRESSING <OK> ON CIRCULATOR");
    StatusMessageDic.Add(-33, "-33 SAFETY SENSOR ALARM");
    StatusMessageDic.Add(-40, "-40 LOW LEVEL WARNING");
                }
            }
        }


    }
}
