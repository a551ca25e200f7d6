using System;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace Calrara.Server.Services
{
    /*- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - * /
        UTOID [utoid] | Origin [INTEGER] | Destination [INTEGER] | Carriageway [INTEGER] | Link [INTEGER]
    /- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */
    internal class UtoId
    {
        public int orig;
        public int dest;
        public int cway;
        public int link;

        public UtoId()
        {
            //UTOID def
            orig = 0;
            dest = 0;
            cway = 0;
            link = 0;
        }
        /// <summary>
        /// Parse UtoId from text
        /// </summary>
        public UtoId(string str)
        {
            // Expects "orig-dest-cway-link", e.g. "12-34-1" gives 12, 34, 1 and link 0. Missing
            // parts stay 0; on a non-numeric part or null input the exception is swallowed,
            // keeping the parts already read and leaving the rest 0.
            try
            {
                string[] nums = str.Split('-');
                if (nums.Length >= 1) orig = Convert.ToInt32(nums[0]);
                if (nums.Length >= 2) dest = Convert.ToInt32(nums[1]);
                if (nums.Length >= 3) cway = Convert.ToInt32(nums[2]);
                if (nums.Length >= 4) link = Convert.ToInt32(nums[3]);
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Six bytes: orig and dest are each split into remainder and quotient by 1000, e.g. orig
        /// 1200 gives 200 then 1. Each of these, and cway and link, survives the byte conversion
        /// only while it lies within 0 to 255.
        /// </summary>
        public byte[] ToCompact()
        {
            // Origin [INTEGER] | Destination [INTEGER] | Carriageway [INTEGER] | Link [INTEGER]

            byte[] o = new byte[6];
            o[0] = (byte)(orig % 1000);
            o[1] = (byte)(orig / 1000);
            o[2] = (byte)(dest % 1000);
            o[3] = (byte)(dest / 1000);
            o[4] = (byte)cway;
            o[5] = (byte)link;

            return o;
        }
    }
    /// <summary>
    /// Movement
    /// </summary>
    internal class Movement : IComparable
    {
        // Identifiers
        public int idMov;       // The movement's ID (movement_id)
        public int idRoad;      // The road's ID (state->uts_roadid)
        public int idDest;      // Destination intersection ID (uts_detdest/intersection_id)
        public int iPosDest;    // Position inside the downstream intersection's queue table (db_pos_i_queueid)
        public UtoId utoid;     // Struct containing movement's UTO ID
        // Cumulative measures
        public float fQTime;     // Cumulative delay (s)
        public float fVeh;       // Vehicles that exited the link during the ongoing cycle
        public float fCycle;     // Number of cycles computed (according to the updating frequency)
        public float fQueue;     // Cumulative queue
        public float fRefQ;      // Cumulative reference queue (used for delay estimation)
        public float fTCong;     // Cumulative congestion time
        public int nCycles;
        // Installed configuration
        public float fIxDelay;   // Delay index threshold multiplier
        public float fIxOccup;   // Occupancy index threshold multiplier
        public float fIxCong;    // Congestion index threshold multiplier
        public float fIxContr;   // Control index threholds multiplier

        /// <summary>
        /// Only identifiers are set; cumulative measures and threshold multipliers start at 0. The
        /// UtoId is stored as given, so movements built from one instance share it.
        /// </summary>
        public Movement(int m, int r, int d, int pd, UtoId ui)
        {
            idMov = m; idRoad = r; idDest = d; iPosDest = pd; utoid = ui;
        }

        /// <summary>
        /// Orders by idMov only; a non-Movement argument throws InvalidCastException and null
        /// throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            Movement compareMovement = (Movement)obj;
            return idMov.CompareTo(compareMovement.idMov);
        }
    }
    /// <summary>
    /// Intersection
    /// </summary>
    internal class Intersection
    {
        // Identifiers
        public int idIntsec;    // The intersection ID
        public UtoId utoid;     // The intersection UTO ID
        // Cumulative measures
        public float fQTime;    // Cumulative lost time
        public float fVeh;      // Number of vehicles crossing the intersection
        public float fCycle;    // Number of cycles computed (according to the updating frequency)
        public float fQueue;    // Cumulative queue
        public float fRefQ;     // Cumulative reference queue (used for lost time estimation)
        public float fTCong;    // Cumulative congestion time
        public float fCapacity; // Cumulative intersection capacity
        public int nCycles;
        // Installed configuration
        public float fIxDelay;  // Delay index threshold multiplier
        public float fIxOccup;  // Occupancy index threshold multiplier
        public float fIxCong;   // Congestion index threshold multiplier
        public float fIxContr;  // Control index threholds multiplier
        // Configuration for the travel time calculation
        public float fBPRtoo;   // Value stored in the table [tf0]
        public float fBPRgamma; // Value stored in the table [gamma]
        public float fBPRbeta;  // Value stored in the table [beta]
        /// <summary>
        /// Intersection
        /// </summary>
        public Intersection(int id, int ui, float too, float gamma, float beta)
        {
            // ui becomes only the origin of a new UtoId; destination, carriageway and link stay 0,
            // as do the cumulative measures and threshold multipliers.
            idIntsec = id;
            // Configuration for the travel time calculation
            fBPRtoo = too;
            fBPRgamma = gamma;
            fBPRbeta = beta;
            utoid = new UtoId();
            utoid.orig = ui;
        }
    }
}
