/*
 * Declares the strategy's state and user parameters, sets it up, and adds four buttons to the
 * chart's Chart Trader panel. OnStateChange sets defaults and the starting range and trend values.
 * It adds four extra data series in the order OnBarUpdate indexes them (1 and 2 for the trend
 * detectors, 3 at 10 seconds, 4 at 1440 minutes) and ties the Long1 and Short1 target and stop to
 * Trade1Target and Trade1Stop. The button handlers run on the UI thread and only set fields or
 * draw text, and OnBarUpdate picks the changes up on its next primary tick. The WPF helpers build
 * the buttons when the strategy goes historical, insert or remove them as the chart tab changes,
 * and unhook them on termination.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Media;

using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
using NinjaTrader.Gui.NinjaScript;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.NinjaScript.Indicators;
using NinjaTrader.NinjaScript.DrawingTools;
#endregion

// This namespace holds all strategies and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Strategies
{
    public partial class LetsRun16c: Strategy
    {	
		/// <summary>
		/// State of the long range in OnBarUpdate: 0 seeds the start points, 1 copies them into
		/// HighPointLong and LowPointLong, and 3 tracks closes. In state 2 the next bar high is
		/// tested once before returning to 3.
		/// </summary>
		private int BarSequenceLong;
		private double HighStartPointLong;
		private double LowStartPointLong;
		/// <summary>
		/// The live long range. Its count in ticks, (HighPointLong - LowPointLong) / TickSize, is
		/// drawn and tested. It is set by the seed, the two reset buttons, close tracking and the
		/// invalidation reset.
		/// </summary>
		private double HighPointLong;
		private double LowPointLong;
		private int BarSequenceShort;
		private double LowStartPointShort;
		private double HighStartPointShort;
		/// <summary>
		/// The live short range, measured down from HighPointShort to LowPointShort. Both start at
		/// 1000000 in SetDefaults, so the short count is 0 until seeded.
		/// </summary>
		private double HighPointShort;
		private double LowPointShort;
		private double UpbarAhigh;
		private double UpbarAlow;
		private double UpbarBhigh;
		private double UpbarBlow;
		private double UpbarChigh;
		private double UpbarClow;
		/// <summary>
		/// Bounds of the series-1 up range: ThreeUpbarHigh comes from bar A, and ThreeUpbarLow from
		/// bar C or its fallback. A completed series-1 close below ThreeUpbarLow flips the trend
		/// down.
		/// </summary>
		private double ThreeUpbarHigh;
		private double ThreeUpbarLow;
		private bool InThreeBarUptrend;
		/// <summary>
		/// Step of the series-1 up detector: 0 not started, 1 waiting for a new A, 2 searching for
		/// B, 3 searching for C.
		/// </summary>
		private int STEPSThreeBarUPTREND;
		private double DownbarAhigh;
		private double DownbarAlow;
		private double DownbarBhigh;
		private double DownbarBlow;
		private double DownbarChigh;
		private double DownbarClow;
		/// <summary>
		/// Bounds of the series-1 down range. A completed series-1 close above ThreeDownbarHigh
		/// flips the trend up.
		/// </summary>
		private double ThreeDownbarHigh;
		private double ThreeDownbarLow;
		private bool InThreeBarDowntrend;
		private int STEPSThreeBarDOWNTREND;
		private double CurrentHighestBarCloseWhenFlat;
		private double CurrentLowestBarCloseWhenFlat;
		private double CurrTakeTradeLONGLocation;
		private double CurrTakeTrade2NDLONGLocation;
		private double CurrTakeTradeSHORTLocation;
		private double CurrTakeTrade2NDSHORTLocation;
		private NinjaTrader.Cbi.Order Long1ordervar;
		private NinjaTrader.Cbi.Order Long2ordervar;
		private NinjaTrader.Cbi.Order Short1ordervar;
		private NinjaTrader.Cbi.Order Short2ordervar;
		private int Set1stPendingLongOrderCount;
		private int Set2ndPendingLongOrderCount;
		private int Set1stPendingShortOrderCount;
		private int Set2ndPendingShortOrderCount;
		/// <summary>
		/// Close at which the last Long1 entry was placed; it is the reference for the break-even
		/// distance and the bar stop, and is reset to 0 while flat.
		/// </summary>
		private double Long1EntryLocationForSettingStop;
		/// <summary>
		/// 0 while the bar stop is unarmed and 1 once its level is set; shared by the long and
		/// short bar stops.
		/// </summary>
		private int BarTrailTrade1StopCount;
		private double LONG1BarTrailStopLocation;
		private double Short1EntryLocationForSettingStop;
		private double SHORT1BarTrailStopLocation;
		private int EnsureTrailingResetWhenFlat;
		/// <summary>
		/// CurrentBar of the last entry call. It lets the flat reset keep an entry location
		/// recorded on the same bar.
		/// </summary>
		private int EntryLocationForSettingStopBar;
		private double Long2EntryLocationForSettingStop;
		private int BarTrailTrade2StopCount;
		private double LONG2BarTrailStopLocation;
		private double Short2EntryLocationForSettingStop;
		private double SHORT2BarTrailStopLocation;
		private bool SixETimeRestrict;
		private int HalfHourResetSteps;
		/// <summary>
		/// HalfHourDivertRestrict and HalfHourDivertLock choose which trend-flip variant runs in
		/// OnBarUpdate. While HalfHourDivertRestrict is set, the series-2 flips do not run.
		/// </summary>
		private bool HalfHourDivertRestrict;
		private int HalfHourDivertSteps;
		private double SkippingLong1Location;
		private double SkippingLong1StopLocation;
		private double SkippingLong1TargetLocation;
		private double SkippingLong2Location;
		private double SkippingLong2StopLocation;
		private double SkippingLong2TargetLocation;
		private double SkippingShort1Location;
		private double SkippingShort1StopLocation;
		private double SkippingShort1TargetLocation;
		private double SkippingShort2Location;
		private double SkippingShort2StopLocation;
		private double SkippingShort2TargetLocation;
		private bool HalfHourDivertLock;
		private bool PendingLiveLong1Order;
		private bool PendingLiveShort1Order;
		private bool PendingDivertedLong1Order;
		private bool PendingDivertedShort1Order;
		private int CB;
		private int DivertedEntryBar;
		private double TriggerBarVolume;
		private double AfterTriggerToEntryVolume;
		private int VFTB;
		private double BarInProgressAfterTriggerToEntryVolume;
		private double CloseOf240BarWhenExceeds3xSMAVolume;
		private bool RestrictTrades240BarExceeds3xSMAVolume;
		private bool FreezeAdvanceXtimesVOLSMA;
		
		private double FreezeLocationXtimesVOLSMA;
		private int ATRFB;
		private int ATR2FB;
		
		private double ATRFreezeRangeCenter;
		private bool FreezeAdvanceATR;
		
		private double ATRFreezeAdvanceIfXBarsPriorDayMultiplier;
		private double ATRFreezePercentagePriorDayMultiplier;
		private int PDBT;
		private int PDBTN;
		private int PriorDayBarTweeksRating;
		
		private double ATRUPMOVEReleaseRetrace; 
		private double ATRDOWNMOVEReleaseRetrace;
		private bool YMATRBadHalfHoursRestrict;
		/// <summary>
		/// Set once a trade is Trade1BREAKEVEN ticks in profit; while it is set, a close back at
		/// the entry exits. Shared by both directions and cleared when flat.
		/// </summary>
		private bool BreakEvenActivate;
		private int RAIXT;
		private int MAIXT;
		private int FAIXT;
		private int DLOGT;
		private int DSOGT;
		private int FCIRE; //FROM CHART INITIALIZATION RESET
		
		/// <summary>
		/// Armed by the Set14.0 and Set15.0 trend flips and consumed by the trend-change exit.
		/// </summary>
		private bool StopOnThreeBarTrendChangeTrigger;
		/// <summary>
		/// True while processing historical data and false in realtime; OnBarUpdate raises sound
		/// alerts only when it is false.
		/// </summary>
		private bool Historicalstatus;
		private double Button3ResetLowPointLong;
		private double Button3ResetHighPointLong;
		private double Button3ResetLowPointShort;
		private double Button3ResetHighPointShort;
		/// <summary>
		/// 0 idle, 1 after a Reset Low High click, 2 for the rest of the same OnBarUpdate call
		/// while the captured points are applied.
		/// </summary>
		private int Button3TwoStepCommence;
		private bool OnStartTradingSuspendedNotice;
		private double SecondUpbarAhigh;
		private double SecondUpbarAlow;
		private double SecondUpbarBhigh;
		private double SecondUpbarBlow;
		private double SecondUpbarChigh;
		private double SecondUpbarClow;
		private double SecondThreeUpbarHigh;
		private double SecondThreeUpbarLow;
		private bool SecondInThreeBarUptrend;
		private int SecondSTEPSThreeBarUPTREND;
		
		private double SecondDownbarAhigh;
		private double SecondDownbarAlow;
		private double SecondDownbarBhigh;
		private double SecondDownbarBlow;
		private double SecondDownbarChigh;
		private double SecondDownbarClow;
		private double SecondThreeDownbarHigh;
		private double SecondThreeDownbarLow;
		private bool SecondInThreeBarDowntrend;
		private int SecondSTEPSThreeBarDOWNTREND;

		/// <summary>
		/// Long-entry blocks set and cleared by the current-day-low and previous-day-high filters
		/// in OnBarUpdate. Both the normal and the reverse-mode long setups read them.
		/// </summary>
		private bool NoLongUnlessAboveNumberOverCurrDayLowSuspend;
		private bool NoLongUnlessBelowNumberUnderPrevDayHighSuspend;


		private RowDefinition addedRow1;
		private RowDefinition addedRow2;
		private ChartTab					chartTab;
		private Chart						chartWindow;
		private Grid						chartTraderGrid;
		private Grid						chartTraderButtonsGrid;
		private Grid						lowerButtonsGrid;
		private Grid						upperButtonsGrid;
		/// <summary>
		/// Suspend, Resume, Reset Low High and Reset To Zero, in that order; the index decides both
		/// the handler and the grid placement.
		/// </summary>
		private Button[]					buttonsArray = new Button[4];
		/// <summary>
		/// True while the button rows are inserted in Chart Trader. It keeps them from being
		/// inserted or removed twice.
		/// </summary>
		private bool						panelActive;
		private TabItem tabItem;
		
		/// <summary>
		/// Public so the chart buttons can change it. While true, all four entry blocks are
		/// skipped. SetDefaults starts it true, so trading stays suspended until Resume is clicked.
		/// </summary>
		public bool Button12SuspendTrading;
		public bool Button3ResetLow;
		public bool Button4ResetHigh;
		
		/// <summary>
		/// Ticks added to the close before it is compared with LowPointLong, or subtracted before
		/// it is compared with HighPointShort. The default -32 requires a move of more than 32
		/// ticks from the range's far end. Its negation is also the range size at or under which a
		/// day-filter suspension is lifted.
		/// </summary>
		[Display(Name = "LowHighTriggerDistance", Description = "LowHighTriggerDistance", Order = 10, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public int LowHighTriggerDistance { get; set; }
		
		/// <summary>
		/// How far, in ticks, the close may fall below HighPointLong, or rise above LowPointShort,
		/// before that range collapses onto the close.
		/// </summary>
		[Display(Name = "InvalidateFromLowHighResetTicks", Description = "InvalidateFromLowHighResetTicks", Order = 20, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public int InvalidateFromLowHighResetTicks { get; set; }
		
		/// <summary>
		/// Primary bars that must pass after each named exit before a new entry. A -1 from
		/// BarsSinceExitExecution, meaning no such exit yet, also lets entries through.
		/// </summary>
		[Display(Name = "MinBarsSinceExitExecution", Description = "MinBarsSinceExitExecution", Order = 30, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public int MinBarsSinceExitExecution { get; set; }
		
		/// <summary>
		/// Ticks for the Long1 and Short1 profit targets and for the drawn rectangles. It is
		/// applied in Configure, so the target follows the value held when the strategy is set up.
		/// </summary>
		[Display(Name = "Trade1Target", Description = "Trade1Target", Order = 40, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		public int Trade1Target { get; set; }
		
		/// <summary>
		/// Ticks for the Long1 and Short1 stop losses, also applied in Configure.
		/// </summary>
		[Display(Name = "Trade1Stop", Description = "Trade1Stop", Order = 50, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		public int Trade1Stop { get; set; }
		
		/// <summary>
		/// Ticks of profit that arm the break-even exit; 0 disables it.
		/// </summary>
		[Display(Name = "Trade1BREAKEVEN", Description = "Trade1BREAKEVEN", Order = 60, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(0, int.MaxValue)]
		public int Trade1BREAKEVEN { get; set; }
		
		[Display(Name = "OutputID", Description = "OutputID", Order = 70, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public string OutputID { get; set; }
		
		/// <summary>
		/// Picks which series-1 detector starts: true begins in the uptrend, false in the
		/// downtrend.
		/// </summary>
		[Display(Name = "InThreeBarUptrendToStart", Description = "InThreeBarUptrendToStart", Order = 80, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool InThreeBarUptrendToStart { get; set; }
		
		[Display(Name = "SecondInThreeBarUptrendToStart", Description = "SecondInThreeBarUptrendToStart", Order = 90, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool SecondInThreeBarUptrendToStart { get; set; }
		
		[Display(Name = "ADDAdvancedBarStop", Description = "ADDAdvancedBarStop", Order = 100, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool ADDAdvancedBarStop { get; set; }
		
		/// <summary>
		/// Minute size of series 1, the main trend detector's series.
		/// </summary>
		[Display(Name = "ThreeBarIndicatorBarSizeMinutes", Description = "ThreeBarIndicatorBarSizeMinutes", Order = 110, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		public int ThreeBarIndicatorBarSizeMinutes { get; set; }
		
		/// <summary>
		/// Minute size of series 2, the second detector's series.
		/// </summary>
		[Display(Name = "SecondThreeBarIndicatorBarSizeMinutes", Description = "SecondThreeBarIndicatorBarSizeMinutes", Order = 120, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public int SecondThreeBarIndicatorBarSizeMinutes { get; set; }
		
		/// <summary>
		/// Besides dropping the trend test for longs, this blocks both short entry blocks.
		/// </summary>
		[Display(Name = "LongsOnlyIgnoreThreeBarTrend", Description = "LongsOnlyIgnoreThreeBarTrend", Order = 130, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool LongsOnlyIgnoreThreeBarTrend { get; set; }
		
		/// <summary>
		/// Besides dropping the trend test for shorts, this blocks both long entry blocks and the
		/// alert.
		/// </summary>
		[Display(Name = "ShortsOnlyIgnoreThreeBarTrend", Description = "ShortsOnlyIgnoreThreeBarTrend", Order = 140, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool ShortsOnlyIgnoreThreeBarTrend { get; set; }
		
		[Display(Name = "LongOrShortDisregardTrend", Description = "LongOrShortDisregardTrend", Order = 150, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool LongOrShortDisregardTrend { get; set; }
		
		/// <summary>
		/// Blocks both short entry blocks; its counterpart ShortsOnlyWHENINThreeBarTrend blocks the
		/// long ones.
		/// </summary>
		[Display(Name = "LongsOnlyWHENINThreeBarTrend", Description = "LongsOnlyWHENINThreeBarTrend", Order = 160, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool LongsOnlyWHENINThreeBarTrend { get; set; }
		
		/// <summary>
		/// Makes longs require the series-1 downtrend instead of the uptrend, and blocks both short
		/// entry blocks.
		/// </summary>
		[Display(Name = "LongsOnlyWHENINThreeBarDOWNTrend", Description = "LongsOnlyWHENINThreeBarDOWNTrend", Order = 170, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool LongsOnlyWHENINThreeBarDOWNTrend { get; set; }
		
		[Display(Name = "ShortsOnlyWHENINThreeBarTrend", Description = "ShortsOnlyWHENINThreeBarTrend", Order = 180, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool ShortsOnlyWHENINThreeBarTrend { get; set; }
		
		/// <summary>
		/// Makes shorts require the series-1 uptrend, and blocks both long entry blocks.
		/// </summary>
		[Display(Name = "ShortsOnlyWHENINThreeBarUPTrend", Description = "ShortsOnlyWHENINThreeBarUPTrend", Order = 190, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool ShortsOnlyWHENINThreeBarUPTrend { get; set; }
		
		/// <summary>
		/// Also requires the series-2 detector's trend to match the trade direction.
		/// </summary>
		[Display(Name = "RequireFirstAndSecondTrendMatch", Description = "RequireFirstAndSecondTrendMatch", Order = 200, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool RequireFirstAndSecondTrendMatch { get; set; }
		
		/// <summary>
		/// Requires the series-2 range edge to lie inside the series-1 range: its top for longs,
		/// its bottom for shorts.
		/// </summary>
		[Display(Name = "SecondThreeBarMUSTBEINSIDEThreeBar", Description = "SecondThreeBarMUSTBEINSIDEThreeBar", Order = 210, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool SecondThreeBarMUSTBEINSIDEThreeBar { get; set; }
		
		/// <summary>
		/// Closes a trade that is open against the trend when the series-1 trend flips via Set14.0
		/// or Set15.0.
		/// </summary>
		[Display(Name = "StopOnThreeBarTrendChanges", Description = "StopOnThreeBarTrendChanges", Order = 220, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool StopOnThreeBarTrendChanges { get; set; }
		
		/// <summary>
		/// Closes a long after this many times 276 primary bars since entry; 0 disables it.
		/// </summary>
		[Display(Name = "StopAfterNumberOfDays", Description = "StopAfterNumberOfDays", Order = 230, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public int StopAfterNumberOfDays { get; set; }
		
		[Display(Name = "StopOnInvalidation", Description = "StopOnInvalidation", Order = 240, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool StopOnInvalidation { get; set; }
		
		[Display(Name = "TurnAlertsOn", Description = "TurnAlertsOn", Order = 250, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool TurnAlertsOn { get; set; }
		
		/// <summary>
		/// Ticks above the current-day low from series 4 within which longs are suspended; 0
		/// disables the filter.
		/// </summary>
		[Display(Name = "NoLongUnlessAboveNumberOverCurrDayLow", Description = "NoLongUnlessAboveNumberOverCurrDayLow", Order = 260, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public int NoLongUnlessAboveNumberOverCurrDayLow { get; set; }
		
		/// <summary>
		/// When true, longs are suspended once the close reaches the previous-day high from series
		/// 4.
		/// </summary>
		[Display(Name = "NoLongUnlessBelowNumberUnderPrevDayHigh", Description = "NoLongUnlessBelowNumberUnderPrevDayHigh", Order = 270, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool NoLongUnlessBelowNumberUnderPrevDayHigh { get; set; }
		
		/// <summary>
		/// Swaps every entry: the long setup places a sell limit at the ask under Short1, and the
		/// short setup a buy limit at the bid under Long1.
		/// </summary>
		[Display(Name = "TradeOPPOSITEOfWhatsPrescribed", Description = "TradeOPPOSITEOfWhatsPrescribed", Order = 280, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool TradeOPPOSITEOfWhatsPrescribed { get; set; }
		
		public LetsRun16c()
        {
        	// Registers a license check with the platform. The callback returns false for stock
        	// instruments and true for every other instrument type.
        	VendorLicense("SampleVendor", "LetsRun", "http://samplevendor.example", "support@samplevendor.example", () => { 
                if (Instrument.MasterInstrument.InstrumentType == InstrumentType.Stock) { 
                    return false;
                }

                return true;
            } );
		}
		
		protected override void OnStateChange()
        {
          if (State == State.SetDefaults)
          { 
				Description					= @"A breakout strategy with built-in trend-range indictors, customizable parameters, trade controls and discretionary switch.";
				Name						= "LetsRun16c";
				// Every tick runs OnBarUpdate, which the close tracking and the tick-level exits
				// depend on.
				Calculate					= Calculate.OnEachTick;
				// At most one entry per direction may be open under AllEntries handling, whatever
				// the signal name.
				EntriesPerDirection			= 1;
				EntryHandling				= EntryHandling.AllEntries;
				IsExitOnSessionCloseStrategy = false;
				ExitOnSessionCloseSeconds	= 30;
				IsFillLimitOnTouch			= false;
				// 256 bars of lookback is well above index 24, the deepest one OnBarUpdate reads.
				MaximumBarsLookBack			= MaximumBarsLookBack.TwoHundredFiftySix;
                OrderFillResolution			= OrderFillResolution.High;
				Slippage					= 0;
                StartBehavior				= StartBehavior.ImmediatelySubmitSynchronizeAccount;
				TimeInForce					= TimeInForce.Gtc;
				TraceOrders					= false;						
                // Order errors in realtime do not stop the strategy under IgnoreAllErrors.
                RealtimeErrorHandling = RealtimeErrorHandling.IgnoreAllErrors;
				StopTargetHandling			= StopTargetHandling.PerEntryExecution;
                
				BarsRequiredToTrade			= 1;
                IsInstantiatedOnEachOptimizationIteration = true;

					LowHighTriggerDistance = -32;
					InvalidateFromLowHighResetTicks = 16;

					MinBarsSinceExitExecution = 6;
					Trade1Target = 16;//separate variable
					Trade1Stop = 134;//separate variable though initiated with this ctrl value				
					Trade1BREAKEVEN = 14;

					// BarSequenceLong and BarSequenceShort at 0 make the first processed tick seed
					// both ranges.
					BarSequenceLong = 0;
					HighStartPointLong = 0;
					LowStartPointLong = 1000000;
					HighPointLong = 0;
					LowPointLong = 0;
	
					BarSequenceShort = 0;
					LowStartPointShort = 1000000;
					HighStartPointShort = 0;
					HighPointShort = 1000000;
					LowPointShort = 1000000;
	
					OutputID					= "LetsRun Acc";
					InThreeBarUptrendToStart	= true;
					ADDAdvancedBarStop = true;

					UpbarAhigh = 0;
					UpbarAlow = 0;
					UpbarBhigh = 0;
					UpbarBlow = 0;
					UpbarChigh = 0;
					UpbarClow = 0;
					ThreeUpbarHigh = 0;
					ThreeUpbarLow = 0;
					// InThreeBarUptrend starts true. With InThreeBarUptrendToStart false, the down
					// start in OnBarUpdate sets it false on the first pass.
					InThreeBarUptrend = true;
					STEPSThreeBarUPTREND = 0;
					
					// The down fields start at 1000000 so the first completed series-1 low becomes
					// bar A.
					DownbarAhigh = 1000000;
					DownbarAlow = 1000000;					
					DownbarBhigh = 1000000;
					DownbarBlow = 1000000;					
					DownbarChigh = 1000000;
					DownbarClow = 1000000;					
					ThreeDownbarHigh = 1000000;
					ThreeDownbarLow = 1000000;					
					STEPSThreeBarDOWNTREND = 0;

					Long1EntryLocationForSettingStop = 0;
					BarTrailTrade1StopCount = 0;
					LONG1BarTrailStopLocation = 0;
					
					Short1EntryLocationForSettingStop = 1000000;
					SHORT1BarTrailStopLocation = 1000000;
					// 1 means the flat reset has already run, so it does not run while flat at
					// start. The first position sets it to 0, and the reset then runs on the next
					// flat tick.
					EnsureTrailingResetWhenFlat = 1;			
					LongsOnlyIgnoreThreeBarTrend = false;
					ShortsOnlyIgnoreThreeBarTrend = false;
					ThreeBarIndicatorBarSizeMinutes = 60;
					SecondThreeBarIndicatorBarSizeMinutes = 5;
					LongOrShortDisregardTrend = false;
					StopOnThreeBarTrendChanges = false;
					StopOnThreeBarTrendChangeTrigger = false;
					LongsOnlyWHENINThreeBarTrend = false;
					LongsOnlyWHENINThreeBarDOWNTrend = false;
					ShortsOnlyWHENINThreeBarTrend = false;
					ShortsOnlyWHENINThreeBarUPTrend = false;
					RequireFirstAndSecondTrendMatch = false;
					SecondThreeBarMUSTBEINSIDEThreeBar = false;
					StopAfterNumberOfDays = 0;
					StopOnInvalidation = false;
					TurnAlertsOn = false;
					
					Button12SuspendTrading = true;
					Button3ResetLowPointLong = 1000000;
					Button3ResetHighPointLong = 0;
					Button3ResetLowPointShort = 1000000;
					Button3ResetHighPointShort = 0;
					Button3TwoStepCommence = 0;
					OnStartTradingSuspendedNotice = true;
					NoLongUnlessAboveNumberOverCurrDayLow = 0;
					NoLongUnlessAboveNumberOverCurrDayLowSuspend = false;
					NoLongUnlessBelowNumberUnderPrevDayHighSuspend = false;
					NoLongUnlessBelowNumberUnderPrevDayHigh = false;
					TradeOPPOSITEOfWhatsPrescribed = false;
          }
          else if (State == State.Configure)
          {
			AddDataSeries(BarsPeriodType.Minute, ThreeBarIndicatorBarSizeMinutes); //Need to do this to get Bars[1].
            AddDataSeries(BarsPeriodType.Minute, SecondThreeBarIndicatorBarSizeMinutes); //Need to do this to get Bars[2].
			AddDataSeries(BarsPeriodType.Second, 10); //Need to do this to get Bars[3].
			// Series 4 is read in OnBarUpdate as Lows[4][0] for the current-day low and
			// Highs[4][1] for the previous-day high.
			AddDataSeries(BarsPeriodType.Minute, 1440); //Need to add prior day low to go along with local low
				            
			// Targets and stops are bound to the signal names Long1 and Short1, which every entry
			// in OnBarUpdate uses, reverse-mode limits included. Their fills carry the exit names
			// Profit target and Stop loss, which the entry cool-down checks.
			SetProfitTarget("Long1", CalculationMode.Ticks, Trade1Target, true);
			SetStopLoss("Long1", CalculationMode.Ticks, Trade1Stop, true);
			SetProfitTarget("Short1", CalculationMode.Ticks, Trade1Target, true);
			SetStopLoss("Short1", CalculationMode.Ticks, Trade1Stop, true);						
		  }
		  else if (State == State.Historical)
          { 
          	// Historicalstatus lets OnBarUpdate skip sound alerts while past bars are processed.
          	// The buttons are built on the chart's dispatcher, the thread that owns its WPF
          	// elements. Without a chart, no buttons exist.
          	Historicalstatus = true;
          	if(ChartControl != null)
				ChartControl.Dispatcher.InvokeAsync(() => CreateWPFControls());
		  }
          
          else if (State == State.Realtime)
          { 
          	// Set on the switch to live data, which lets alerts fire.
          	Historicalstatus = false;
          }
          else if (State == State.Terminated)
          { 
          	// Termination unhooks and removes the buttons on the dispatcher, again only when a
          	// chart exists.
          	if(ChartControl != null)
				ChartControl.Dispatcher.InvokeAsync(() => DisposeWPFControls());
			
          	
          }
        }
		
         /// <summary>
         /// Suspend sets the flag that all four entry blocks test; open positions and their exits
         /// carry on. ForceRefresh repaints so the text shows without waiting for a tick.
         /// </summary>
         protected void Button1Click (object sender, RoutedEventArgs e) //suspend
		{
			

            Draw.TextFixed(this, "infobox", "Trading Suspended", TextPosition.Center,
					Brushes.Green, new NinjaTrader.Gui.Tools.SimpleFont("Arial", 25), Brushes.Transparent, Brushes.Transparent, 100);
					
            Button12SuspendTrading = true;
			ForceRefresh();
		}

		/// <summary>
		/// Resume clears the flag, so entries can fire from the next primary tick.
		/// </summary>
		protected void Button2Click (object sender, RoutedEventArgs e) //resume
		{

            Draw.TextFixed(this, "infobox", "Trading Resumed", TextPosition.Center,
					Brushes.DarkRed, new NinjaTrader.Gui.Tools.SimpleFont("Arial", 25), Brushes.Transparent, Brushes.Transparent, 100);
			
            Button12SuspendTrading = false;
			ForceRefresh();
		}
		
        /// <summary>
        /// Only marks the request. OnBarUpdate reads the prices, captures the new points and
        /// applies them on its next primary tick.
        /// </summary>
        protected void Button3Click (object sender, RoutedEventArgs e) //two-step reset
		{

			Button3TwoStepCommence = 1;
			ForceRefresh();
			
		}
		
		/// <summary>
		/// Reset To Zero applies stored values at once on the UI thread, unlike Reset Low High,
		/// which waits for a tick.
		/// </summary>
		protected void Button4Click (object sender, RoutedEventArgs e) //reset
		{

			Draw.TextFixed(this, "infobox2", "                                    Reset To Zero", TextPosition.Center,
					Brushes.CadetBlue, new NinjaTrader.Gui.Tools.SimpleFont("Arial", 25), Brushes.Transparent, Brushes.Transparent, 100);
				
			// Reset values come from the fields that Reset Low High last set. Before any such
			// reset they hold their SetDefaults values, so long points go to 0 and short points
			// go to 1000000.
			HighPointLong = Button3ResetHighPointLong;
			LowPointLong = Button3ResetHighPointLong;
			HighPointShort = Button3ResetLowPointShort;
			LowPointShort = Button3ResetLowPointShort;			
			
		 	  // Each side receives one value for both its points, so both counts drawn here are 0.
		 	  Draw.TextFixed(this, "LetsRun Fixed text_long", "OnReset2Zero LowPointLong is " + LowPointLong.ToString()
               + ".  HighPointLong is " + HighPointLong.ToString() + "= " 
               + (Convert.ToInt32((HighPointLong - LowPointLong)/TickSize)).ToString() + ".  ", TextPosition.BottomRight);
               
			 Draw.TextFixed(this, "LetsRun Fixed text_short", "OnReset2Zero HighPointShort is " + HighPointShort.ToString()
               + ".  LowPointShort is " + LowPointShort.ToString() + "= " 
               +(Convert.ToInt32((HighPointShort - LowPointShort)/TickSize)).ToString() + ".  ", TextPosition.BottomLeft);
						
			
			ForceRefresh();
			
		}
				
			/// <summary>
			/// Finds Chart Trader's grids in the chart window and builds two three-column grids
			/// whose middle column is a MarginBase-wide spacer. It then creates and wires the four
			/// buttons and inserts them when this chart's tab is showing.
			/// </summary>
			protected void CreateWPFControls()
		{
			// Returns without building anything when the chart control is not inside a Chart
			// window.
			chartWindow = System.Windows.Window.GetWindow(ChartControl.Parent) as Chart;

			if (chartWindow == null)
				return;

			// Chart Trader's content grid. Its first child holds the platform's own buttons, and
			// the upper row is added to that child.
			chartTraderGrid = (chartWindow.FindFirst("ChartWindowChartTraderControl") as ChartTrader).Content as Grid;

			chartTraderButtonsGrid = chartTraderGrid.Children[0] as Grid;

			upperButtonsGrid = new Grid();
			Grid.SetColumnSpan(upperButtonsGrid, 3);
			upperButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition());
			upperButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new System.Windows.GridLength((Double)Application.Current.FindResource("MarginBase")) });
			upperButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition());

			lowerButtonsGrid = new Grid();
			Grid.SetColumnSpan(lowerButtonsGrid, 4);
			lowerButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition());
			lowerButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new System.Windows.GridLength((Double)Application.Current.FindResource("MarginBase")) });
			lowerButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition());

			// Rows of 31 and 40 pixels for the upper and lower button grids. The RowDefinition
			// objects are kept so RemoveWPFControls can take out exactly these rows.
			addedRow1 = new RowDefinition { Height = new System.Windows.GridLength(31) };
			addedRow2 = new RowDefinition { Height = new System.Windows.GridLength(40) };

			// BasicEntryButton is the platform style for Chart Trader buttons, so the new buttons
			// match the existing ones.
			var wpfResource = Application.Current.FindResource("BasicEntryButton") as Style;

			buttonsArray = new Button[4];
			// The first pass builds all four buttons. Only index i is recoloured on each pass, and
			// i % 3 != 0 holds for 1 and 2, so Resume and Reset Low High end up gray.
			for (int i = 0; i < 4; i++)
			{
				if (i == 0)
				{
				buttonsArray[0] = new Button {
					Content = "Suspend",
					Height = 30,
					Margin = new Thickness(0, 0, 0, 0),
					Padding = new Thickness(0, 0, 0, 0),
					Style = wpfResource
				};

                buttonsArray[1] = new Button {
					Content = "Resume",
					Height = 30,
					Margin = new Thickness(0, 0, 0, 0),
					Padding = new Thickness(0, 0, 0, 0),
					Style = wpfResource
				};
				
				buttonsArray[2] = new Button {
					Content = "Reset Low High",
					Height = 30,
					Margin = new Thickness(0, 0, 0, 0),
					Padding = new Thickness(0, 0, 0, 0),
					Style = wpfResource
				};
				
                buttonsArray[3] = new Button {
					Content = "Reset To Zero",
					Height = 30,
					Margin = new Thickness(0, 0, 0, 0),
					Padding = new Thickness(0, 0, 0, 0),
					Style = wpfResource
				};
				}
				
				if (i % 3 != 0)
				{
					buttonsArray[i].Background = Brushes.Gray;
					buttonsArray[i].BorderBrush = Brushes.DimGray;
				}
			}

			// Handler by index: 0 Suspend, 1 Resume, 2 Reset Low High, 3 Reset To Zero.
			buttonsArray[0].Click += Button1Click;
			buttonsArray[1].Click += Button2Click;
			buttonsArray[2].Click += Button3Click;
			buttonsArray[3].Click += Button4Click;
			
			// Buttons 1 and 3 go to column 2, while 0 and 2 stay in column 0, so each grid shows
			// two buttons around the spacer column.
			Grid.SetColumn(buttonsArray[1], 2);
			Grid.SetColumn(buttonsArray[2], 0);
			Grid.SetColumn(buttonsArray[3], 2);
			for (int i = 0; i < 2; i++)
				upperButtonsGrid.Children.Add(buttonsArray[i]);

			for (int i = 2; i < 4; i++)
				lowerButtonsGrid.Children.Add(buttonsArray[i]);

			// Inserts only if this chart's tab is showing now; TabChangedHandler keeps the panel
			// in step afterwards.
			if (TabSelected())
				InsertWPFControls();
			chartWindow.MainTabControl.SelectionChanged += TabChangedHandler;

		}
		
		/// <summary>
		/// Runs on the dispatcher at termination. It detaches the tab handler and the click
		/// handlers, then takes the rows out of Chart Trader.
		/// </summary>
		public void DisposeWPFControls()
		{
			
			if (chartWindow != null)
				chartWindow.MainTabControl.SelectionChanged -= TabChangedHandler;
			// Every check tests buttonsArray[0], so the handlers for buttons 1 to 3 are removed
			// only when button 0 exists. If CreateWPFControls returned early, buttonsArray still
			// holds no buttons, as the field starts.
			if (buttonsArray[0] != null)
				buttonsArray[0].Click -= Button1Click;
			if (buttonsArray[0] != null)
				buttonsArray[1].Click -= Button2Click;
			if (buttonsArray[0] != null)
				buttonsArray[2].Click -= Button3Click;
			if (buttonsArray[0] != null)
				buttonsArray[3].Click -= Button4Click;
			RemoveWPFControls();

		}
		
		 /// <summary>
		 /// Adds a row at the end of each grid and places a button grid in it. The upper grid goes
		 /// into the platform's buttons grid, and the lower one into Chart Trader's main grid.
		 /// </summary>
		 public void InsertWPFControls()
		{
			if (panelActive)
				return;
	
			chartTraderButtonsGrid.RowDefinitions.Add(addedRow1);
			Grid.SetRow(upperButtonsGrid, chartTraderButtonsGrid.RowDefinitions.Count - 1);
			chartTraderButtonsGrid.Children.Add(upperButtonsGrid);
			
			chartTraderGrid.RowDefinitions.Add(addedRow2);
			Grid.SetRow(lowerButtonsGrid, chartTraderGrid.RowDefinitions.Count - 1);
			chartTraderGrid.Children.Add(lowerButtonsGrid);
			panelActive = true;
			
		}
		
		public void RemoveWPFControls()
		{
			// Undoes InsertWPFControls: the added rows and button grids come out of Chart Trader.
			if (!panelActive)
				return;
	
			chartTraderButtonsGrid.Children.Remove(upperButtonsGrid);
			chartTraderButtonsGrid.RowDefinitions.Remove(addedRow1);
			
			chartTraderGrid.Children.Remove(lowerButtonsGrid);
			chartTraderGrid.RowDefinitions.Remove(addedRow2);
			panelActive = false;
			
		}
		
		private bool TabSelected()
		{
			// The selected tab is this strategy's when its ChartTab shows this strategy's ChartControl.
			TabItem selectedTab = chartWindow.MainTabControl.SelectedItem as TabItem;
			return selectedTab != null && selectedTab.Content is ChartTab && (selectedTab.Content as ChartTab).ChartControl == ChartControl;
		}
		
		private void TabChangedHandler(object sender, SelectionChangedEventArgs e)
		{
			// The newly selected tab comes first in AddedItems; the panel follows it in and out.
			if (e.AddedItems.Count <= 0)
				return;
	
			// tabItem and chartTab store the newly selected tab. TabSelected reads the current
			// selection itself to decide between insert and remove.
			tabItem = e.AddedItems[0] as TabItem;
			chartTab = tabItem.Content as ChartTab;
			if (TabSelected())
				InsertWPFControls();
			else
				RemoveWPFControls();
			
		}
		
    }
}
