/*
 * Holds the working state for one hiring candidate: the heroine and selected unit, two medal, two
 * tmedal and two title slots, a cost breakdown and a status block. Clear resets everything except
 * rank and runs from the constructor. EmployCost collects medal costs and extra amounts and
 * reduces them to a four-slot total, which GetTotalView packs into display pairs.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UnityEngine;

namespace FunctionSets
{
    public class EmployData
    {
        public HeroineData heroineData;
        public UnitData selectUnit;
        public string unique;
        public ItemData[] medal;
        public ItemData[] tmedal;
        public TitleDataSet[] titles;
        public EmployCost cost;
        public EmployStatus status;
        public int rank;
        public EmployData()
        {
            Clear();
        }

        public bool IsheroineData
        {
            get { return heroineData != null; }
        }

        public void Clear()
        {
            // Clear replaces the arrays and nested objects with fresh ones rather than emptying
            // them, so references taken earlier keep the old contents; rank is not reset.
            heroineData = null;
            selectUnit = null;
            unique = "";
            medal = new ItemData[2];
            tmedal = new ItemData[2];
            titles = new TitleDataSet[2];
            cost = new EmployCost();
            status = new EmployStatus();
        }

        public static int GetMedalId(ItemData im)
        {
            int rank = -1;
            if (im != null && im.id.Contains("-"))
            {
                // A null item or an id with no '-' gives -1; otherwise the last two characters are
                // parsed and 1 is subtracted, so an id ending in 03 yields 2. Those two characters
                // must parse as an integer or int.Parse throws.
                rank = int.Parse(im.id.Substring(im.id.Length - 2)) - 1;
            }
            return rank;
        }
        public class EmployCost
        {
            public List<MedalCost> medals;
            public int addmedal;
            public int addcost;
            public int addpay;
            public int addpaytype;
            public int submedal;
            public int addlp;

            public EmployCost()
            {
                medals = new List<MedalCost>();
                addmedal = 0;
                addcost = 0;
                addpay = 0;
                addpaytype = 0;
                submedal = 0;
                addlp = 0;
            }

            public void AddMedalCost( string _id, int _pay, int _count )
            {
                MedalCost mc = new MedalCost();
                mc.id = _id;
                mc.count = _count;
                mc.pay = _pay;
                this.medals.Add( mc );
            }

            public int[] GetTotal()
            {
                int[] cost = new int[4];
                // addcost always goes into slot 2; medals, addmedal, submedal and addlp do not
                // count toward the total.
                cost[2] += this.addcost;

                // addpaytype -1 leaves addpay out; any other value must be 0 to 3 to index the
                // array, and since it defaults to 0, addpay lands in slot 0 unless it is changed.
                if( this.addpaytype != -1 )
                {
                    cost[this.addpaytype] += this.addpay;
                }

                return cost;
            }

            public int[] GetTotalView()
            {
                int[] cost = this.GetTotal();
                // Packs up to two positive slots as [type, amount, type, amount], with type -1 and
                // amount 0 for unused pairs. Only addcost and addpay feed the total, so at most
                // two slots are positive and c never passes 2. Example: addcost 50 and addpay 30
                // of type 0 give [0, 30, 2, 50].
                int[] viewValue = new int[]{ -1, 0, -1, 0 };

                int c = 0;
                for( int i = 0; i < 4; i++ )
                {
                    if( cost[i] > 0 )
                    {
                        viewValue[c] = i;
                        viewValue[c+1] = cost[i];
                        c += 2;
                    }
                }

                return viewValue;
            }

            public class MedalCost
            {
                public string id;
                public int count;
                public int pay;
                public MedalCost()
                {
                    id = "";
                    count = 0;
                    pay = 0;
                }
            }
        }

        public class EmployStatus
        {
            public int state;
            public int[] divine;
            public int rank;
            public int pow;
            public int def;
            public int spd;
            public int wis;
            public string special;
            public int cost;
            public EmployStatus()
            {
                state = 0;
                divine = new int[]{ 0, -1 };
                rank = 0;
                pow = 0;
                def = 0;
                spd = 0;
                wis = 0;
                special = "";
                cost = 0;
            }
        }
    }
}
