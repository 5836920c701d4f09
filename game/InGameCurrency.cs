/*
 * Two receipt records with the same four fields. The V1 variant adds a list of product strings.
 * Neither type has any methods.
 */
using System;
using System.Collections.Generic;
using P31RestKit;
using UnityEngine;

    public class InAppReciept
    {
        public string ProductID;
        public string Message;
        public string Reciept;
        public int Status;
    }

    public class InAppRecieptV1
    {
        public string ProductID;
        public string Message;
        public string Reciept;
        public int Status;
        /// <summary>
        /// This is the only field that sets V1 apart; it has no initializer, so it stays null until
        /// assigned.
        /// </summary>
        public List<String> products;
    }
