/*
 * Small helpers for time, angles and starting the background save task kept in
 * WriteUtil.saveThread.
 */
using System;
using System.Threading.Tasks;

namespace Startron {
    internal class ProgramUtil {

        public static bool isWindows;

        public static long GetMillis() {
            return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        }

        /// <summary>
        /// Converts the Atan2 result to degrees and shifts it by 180, so values run from 0 to 360;
        /// Atan2(0, 1) gives 180.
        /// </summary>
        public static double ATanFull(double adjacent, double opposite) {
            return 180.0 + Math.Atan2(adjacent, opposite) / (Math.PI / 180.0);
        }

        /// <summary>
        /// Brings an angle into the range 0 to 360 inclusive: 725 becomes 5, -30 becomes 330, and
        /// 360 stays 360.
        /// </summary>
        public static int WrapValue(int angle) {
            while (angle > 360) {
                angle -= 360;
            }
            while (angle < 0) {
                angle += 360;
            }
            return angle;
        }

        /// <summary>
        /// A finished task is replaced by a new one and started, and a created but unstarted task
        /// is started. While a save is running, the request is not queued.
        /// </summary>
        public static void Save() {
            if (WriteUtil.saveThread.IsCompleted) {
                WriteUtil.saveThread = WriteUtil.GetNewSaveThread();
                WriteUtil.saveThread.Start();
            }
            else if (WriteUtil.saveThread.Status == TaskStatus.Created) {
                WriteUtil.saveThread.Start();
            }
        }
    }
}
