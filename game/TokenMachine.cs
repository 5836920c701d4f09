/*
 * Plain records with no methods: a token request, a token reply with four flags and a duration,
 * and a verify result nested in a reply wrapper. Two further types hold lists of InAppRecieptV1.
 */
using System;
using System.Collections.Generic;

    public class TokenInput
    {
        public String Token;
        public String Car;
    }

    public class TokenReply
    {
        public String Token;
        public Boolean Vip;
        public Boolean SandKing;
        public Boolean Beast;
        public Boolean ClubCar;
        public String Duration;

        public String Error;
    }

    public class TokenVerify
    {
        public String Token;
        public int Valid;

        public String Error;
    }

    public class TokenVerifyReply
    {
        public TokenVerify Token;
        /// <summary>
        /// Typed as Object, so any value fits here and readers must cast it.
        /// </summary>
        public Object param;
    }


    public class InAppReciepts
    {
        public List<InAppRecieptV1> Reciepts;
    }

    public class VerificationReply
    {
        public List<InAppRecieptV1> Products;
        public String Error;
    }
