/*
 * Holds one end-of-day data request built from spreadsheet rows: a market, optional tickers, two
 * flags, time intervals and the row indexes it answers. OriginalQueryRowIndexes and TimeIntervals
 * create an empty list on first read, so callers can add to them at once; Tickers has no such
 * default and stays null until set.
 */
using System;
using System.Collections.Generic;

namespace Modularity.DataModules.EODDataModule
{
    public class EODQuery
    {
        private List<int> _OriginalQueryRowIndexes;

        // DECLARING THE COLLECTION

        private List<EODQuery.TimeInterval> _TimeIntervals;

        public List<int> OriginalQueryRowIndexes
        {
            get
            {
                if (_OriginalQueryRowIndexes == null)
                {
                    _OriginalQueryRowIndexes = new List<int>();
                }
                return _OriginalQueryRowIndexes;
            }

            set
            {
                _OriginalQueryRowIndexes = value;
            }
        }

        public Boolean FullMarketQuery
        {
            get;
            set;
        }

        public Boolean FullTimeLine
        {
            get;
            set;
        }

        public String Market
        {
            get;
            set;
        }

        public List<EODQuery.TimeInterval> TimeIntervals
        {
            get
            {
                if (_TimeIntervals == null)
                {
                    _TimeIntervals = new List<EODQuery.TimeInterval>();
                }
                return _TimeIntervals;
            }

            set
            {
                _TimeIntervals = value;
            }
        }

        public List<String> Tickers
        {
            get;
            set;
        }

        /// <summary>
        /// Both ends are nullable, and an empty or non-date cell leaves its end null. As a struct
        /// it compares field by field, so SequenceEqual over two interval lists matches equal
        /// dates.
        /// </summary>
        public struct TimeInterval
        {
            public DateTime? begin;
            public DateTime? end;
        }
    }
}
