/*
 * Plain data holder with integer counts for eight named items, an ads flag and an error string,
 * but no behavior.
 */
using System;


public class ConsumableReturn
    {
        public Int32 Nos;
        public Int32 Smoke;
        public Int32 Effect;
        public Int32 DriftClub;
        public Int32 EventPremium;
        public Int32 EventGold;
        public Int32 EventPlatium;
        public Int32 SoccerArena;
        public bool EnableAds;

        public String Error;

    }
