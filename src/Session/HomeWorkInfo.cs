/*
 * Value type holding a homework's start and end times, float score and server time.
 */
using System;

namespace Session
{
    public struct HomeWorkInfo
    {
        public Guid ID;
        public Guid sessionID;
        public DateTime startTime;
        public DateTime endTime;
        public float score;
        public DateTime serverTime;
    }
}
