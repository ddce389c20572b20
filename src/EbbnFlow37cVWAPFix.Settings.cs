/*
 * Declares the strategy's input parameters as auto-properties of the partial strategy class. Each
 * carries a Display attribute that gives its label and its place in the Parameters group by Order,
 * and a NinjaScriptProperty attribute that makes it a NinjaScript input. Starting values are
 * assigned in the SetDefaults branch of OnStateChange, and any property left out there, such as
 * every Divert flag and BarCloseRetraceON, starts at the C# default of false. Configure reads
 * ThreeBarIndicatorBarSizeMinutes, Trade1STOP, Trade2TARGET and Trade2STOP, so those must hold
 * their final values by then. Properties declared private can be read and set only by code inside
 * this class.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.NinjaScript;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Core.FloatingPoint;
#endregion

namespace NinjaTrader.NinjaScript.Strategies
{
    public partial class EbbnFlow37cVWAPFix : Strategy
    {
		
		/// <summary>
		/// Starts true in SetDefaults. Its value does not change what Configure does: the
		/// Trade1STOP stop loss is attached to the Long1 and Short1 signal names either way, and
		/// that stop acts only when an entry under one of those names fills.
		/// </summary>
		[Display(Name = "Trade1ON", Description = "Trade1ON?", Order = 10, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Trade1ON { get; set; }
		
		/// <summary>
		/// Starts true in SetDefaults, while the private field StartInDivertedModeHasTriggered, set
		/// beside it there, starts false.
		/// </summary>
		[Display(Name = "StartInDivertedMode", Description = "StartInDivertedMode", Order = 12, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool StartInDivertedMode { get; set; }
		
		/// <summary>
		/// Private and false by default. Configure attaches a Trade2TARGET profit target and a
		/// Trade2STOP stop loss to the Long2 and Short2 signal names whatever this holds.
		/// </summary>
		[Display(Name = "Trade2ON", Description = "Trade2ON?", Order = 20, GroupName = "Parameters")]
		[NinjaScriptProperty]
		private bool Trade2ON { get; set; }

		/// <summary>
		/// Private and never given a value in SetDefaults, so it stays false unless code in this
		/// class sets it.
		/// </summary>
		[Display(Name = "BarCloseRetraceON", Description = "BarCloseRetraceON", Order = 26, GroupName = "Parameters")]
		[NinjaScriptProperty]
		private bool BarCloseRetraceON { get; set; }
		

		/// <summary>
		/// Starts at 16. The Range attribute makes 1 the smallest value the property grid accepts,
		/// with int.MaxValue as the ceiling, so zero and negative distances are refused there.
		/// </summary>
		[Display(Name = "TakeTradeDistFromFurthestBarClose", Description = "DescTakeTradeDistFromFurthestBarClose", Order = 30, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		public int TakeTradeDistFromFurthestBarClose { get; set; }		

		/// <summary>
		/// Private, with a starting value of 343 and the same minimum of 1 as the first-trade
		/// distance above.
		/// </summary>
		[Display(Name = "Take2NDTradeDistFromHighestBarClose", Description = "DescTake2NDTradeDistFromHighestBarClose", Order = 31, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		private int Take2NDTradeDistFromHighestBarClose { get; set; }		

		/// <summary>
		/// Starts at 16, with a Range minimum of 1.
		/// </summary>
		[Display(Name = "Trade1TARGET", Description = "Trade1TARGET", Order = 40, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		public int Trade1TARGET { get; set; }

		/// <summary>
		/// Starts at 100 and is passed to SetStopLoss in Configure as a tick count for both Long1
		/// and Short1, as a simulated stop. For example, on an instrument with a 0.25 tick size the
		/// default places the stop 100 × 0.25 = 25 points from the entry price.
		/// </summary>
		[Display(Name = "Trade1STOP", Description = "Trade1STOP", Order = 50, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		public int Trade1STOP { get; set; }

		/// <summary>
		/// This Range starts at 0, while its neighbours start at 1, so zero is an accepted value
		/// here; the starting value is 14.
		/// </summary>
		[Display(Name = "Trade1BREAKEVEN", Description = "Trade1BREAKEVEN", Order = 60, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(0, int.MaxValue)]
		public int Trade1BREAKEVEN { get; set; }
		
		/// <summary>
		/// Starts at 171 ticks and becomes the profit target for Long2 and Short2 in Configure,
		/// with isMarketIfTouched false, so it goes out as a limit order. With a 0.25 tick size
		/// that is 171 × 0.25 = 42.75 points from the entry.
		/// </summary>
		[Display(Name = "Trade2TARGET", Description = "Trade2TARGET", Order = 70, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		private int Trade2TARGET { get; set; }

		/// <summary>
		/// Starts at 174 ticks, three more than Trade2TARGET, and is set in Configure as the
		/// simulated stop loss for Long2 and Short2.
		/// </summary>
		[Display(Name = "Trade2STOP", Description = "Trade2STOP", Order = 80, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		private int Trade2STOP { get; set; }
		
		/// <summary>
		/// Private string input with no Range or other validation attribute; it starts as "Pullback
		/// Acc".
		/// </summary>
		[Display(Name = "OutputID", Order = 90, GroupName = "Parameters")]
		[NinjaScriptProperty]
		private string OutputID { get; set; }		
		
		/// <summary>
		/// Starts true in SetDefaults.
		/// </summary>
		[Display(Name = "UseMITOrders", Description = "UseMITOrders", Order = 96, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool UseMITOrders { get; set; }		
		
		
		
		/// <summary>
		/// Read in Configure, where AddDataSeries adds a minute series of this length, 60 by
		/// default, as the first added series (BarsArray[1]). A change made after Configure has
		/// already run leaves the series added for that run as it was. The Range minimum of 1 keeps
		/// the period positive.
		/// </summary>
		[Display(Name = "ThreeBarIndicatorBarSizeMinutes", Description = "ThreeBarIndicatorBarSizeMinutes", Order = 100, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		public int ThreeBarIndicatorBarSizeMinutes { get; set; }		
		
		/// <summary>
		/// Starts true. It is separate from the private field InThreeBarUptrend, which SetDefaults
		/// also sets true.
		/// </summary>
		[Display(Name = "InThreeBarUptrendToStart", Description = "InThreeBarUptrendToStart", Order = 110, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool InThreeBarUptrendToStart { get; set; }		
		
		/// <summary>
		/// This and the five direction settings after it all start false in SetDefaults; nothing in
		/// the attributes stops more than one of them from being true at once.
		/// </summary>
		[Display(Name = "LongsOnlyIgnoreThreeBarTrend", Description = "LongsOnlyIgnoreThreeBarTrend", Order = 130, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool LongsOnlyIgnoreThreeBarTrend { get; set; }		
		
		[Display(Name = "ShortsOnlyIgnoreThreeBarTrend", Description = "ShortsOnlyIgnoreThreeBarTrend", Order = 140, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool ShortsOnlyIgnoreThreeBarTrend { get; set; }
		
		/// <summary>
		/// Starts false; Order 141 lists it right after ShortsOnlyIgnoreThreeBarTrend.
		/// </summary>
		[Display(Name = "LongsOnlyWHENINThreeBarTrend", Description = "LongsOnlyWHENINThreeBarTrend", Order = 141, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool LongsOnlyWHENINThreeBarTrend { get; set; }		
		
		[Display(Name = "ShortsOnlyWHENINThreeBarTrend", Description = "ShortsOnlyWHENINThreeBarTrend", Order = 142, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool ShortsOnlyWHENINThreeBarTrend { get; set; }		
		
		/// <summary>
		/// Starts false; Order 145 places it after the two WHENINThreeBarTrend settings at 141 and
		/// 142.
		/// </summary>
		[Display(Name = "LongsOnlyWHENINThreeBarDOWNTrend", Description = "LongsOnlyWHENINThreeBarDOWNTrend", Order = 145, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool LongsOnlyWHENINThreeBarDOWNTrend { get; set; }		
		
		/// <summary>
		/// Starts false, the last of the six direction settings by Order.
		/// </summary>
		[Display(Name = "ShortsOnlyWHENINThreeBarUPTrend", Description = "ShortsOnlyWHENINThreeBarUPTrend", Order = 146, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool ShortsOnlyWHENINThreeBarUPTrend { get; set; }		
		
		/// <summary>
		/// Starts false; the counter field HalfHourResetSteps starts at 0 alongside it.
		/// </summary>
		[Display(Name = "ResetEachHalfHour", Description = "ResetEachHalfHour", Order = 160, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool ResetEachHalfHour { get; set; }		
		
		/// <summary>
		/// Private and false by default.
		/// </summary>
		[Display(Name = "Set6EHalfHourReset", Description = "Set6EHalfHourReset", Order = 170, GroupName = "Parameters")]
		[NinjaScriptProperty]
		private bool Set6EHalfHourReset { get; set; }		
		
		/// <summary>
		/// Private and false by default; the field SixETimeRestrict, set next to it in SetDefaults,
		/// also starts false.
		/// </summary>
		[Display(Name = "Set6ETimeRestrictions", Description = "Set6ETimeRestrictions", Order = 180, GroupName = "Parameters")]
		[NinjaScriptProperty]
		private bool Set6ETimeRestrictions { get; set; }		
		
		/// <summary>
		/// This and every other Use...HalfHourDivert property start false, and SetDefaults also
		/// sets the HalfHourDivertRestrict field false and HalfHourDivertSteps to 0.
		/// </summary>
		[Display(Name = "Use6EHalfHourDivert", Description = "Use6EHalfHourDivert", Order = 190, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Use6EHalfHourDivert { get; set; }		
		
		[Display(Name = "UseYMHalfHourDivert", Description = "UseYMHalfHourDivert", Order = 200, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool UseYMHalfHourDivert { get; set; }		
		
		[Display(Name = "UseNQHalfHourDivert", Description = "UseNQHalfHourDivert", Order = 210, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool UseNQHalfHourDivert { get; set; }		
		
		[Display(Name = "UseNQ16ConservativeHalfHourDivert", Description = "UseNQ16ConservativeHalfHourDivert", Order = 220, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool UseNQ16ConservativeHalfHourDivert { get; set; }	
		
		/// <summary>
		/// Starts false; Order 221 lists it directly after UseNQ16ConservativeHalfHourDivert at
		/// 220.
		/// </summary>
		[Display(Name = "UseNQ16t16sHalfHourDivert", Description = "UseNQ16t16sHalfHourDivert", Order = 221, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool UseNQ16t16sHalfHourDivert { get; set; }	

		
		/// <summary>
		/// Order jumps from 221 to 310 here; the grid only compares the numbers, so the gap changes
		/// nothing about placement.
		/// </summary>
		[Display(Name = "UseRBConservativeHalfHourDivert", Description = "UseRBConservativeHalfHourDivert", Order = 310, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool UseRBConservativeHalfHourDivert { get; set; }			
		
 		[Display(Name = "UseRBAggressiveHalfHourDivert", Description = "UseRBAggressiveHalfHourDivert", Order = 320, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool UseRBAggressiveHalfHourDivert { get; set; }	
		
 		/// <summary>
 		/// Starts false, like the two other RB choices before it.
 		/// </summary>
 		[Display(Name = "UseRB1xAdvance3xFreezeHalfHourDivert", Description = "UseRB1xAdvance3xFreezeHalfHourDivert", Order = 330, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool UseRB1xAdvance3xFreezeHalfHourDivert { get; set; }	

		/// <summary>
		/// Starts true, one of the few flags in this group that do.
		/// </summary>
		[Display(Name = "ADDAdvancedBarStop", Description = "ADDAdvancedBarStop", Order = 332, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool ADDAdvancedBarStop { get; set; }	
		
		/// <summary>
		/// This and the three exit-time flags after it all start false.
		/// </summary>
		[Display(Name = "ExitAt1230PM", Description = "ExitAt1230PM", Order = 340, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool ExitAt1230PM { get; set; }			
		
		[Display(Name = "ExitAt1300PM", Description = "ExitAt1300PM", Order = 350, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool ExitAt1300PM { get; set; }		
		
		[Display(Name = "ExitAt235PM", Description = "ExitAt235PM", Order = 360, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool ExitAt235PM { get; set; }
		
		/// <summary>
		/// Shares Order 360 with ExitAt235PM, so Order alone does not fix which of the two is
		/// listed first.
		/// </summary>
		[Display(Name = "ExitAt455PMFriday", Description = "ExitAt455PMFriday", Order = 360, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool ExitAt455PMFriday { get; set; }		
		
		/// <summary>
		/// Starts false, and the StopOnThreeBarTrendChangeTrigger field also starts false.
		/// </summary>
		[Display(Name = "StopOnThreeBarTrendChangeOnly", Description = "StopOnThreeBarTrendChangeOnly", Order = 362, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool StopOnThreeBarTrendChangeOnly { get; set; }		
		
		/// <summary>
		/// Private, starts false, and shares Order 362 with StopOnThreeBarTrendChangeOnly; its up
		/// and down trigger fields also start false.
		/// </summary>
		[Display(Name = "AlertOnThreeBarTrendChange", Description = "AlertOnThreeBarTrendChange", Order = 362, GroupName = "Parameters")]
		[NinjaScriptProperty]
		private bool AlertOnThreeBarTrendChange { get; set; }	
		
		/// <summary>
		/// Private and false by default; TriggerBarVolume, AfterTriggerToEntryVolume, VFTB and
		/// BarInProgressAfterTriggerToEntryVolume all start at 0.
		/// </summary>
		[Display(Name = "IncompleteAddVolumeFilter", Description = "IncompleteAddVolumeFilter", Order = 370, GroupName = "Parameters")]
		[NinjaScriptProperty]
		private bool IncompleteAddVolumeFilter { get; set; }		
		
		/// <summary>
		/// Private double with no Range, so negative or fractional values are accepted; starts at
		/// 0.
		/// </summary>
		[Display(Name = "RestrictAdvanceIfLESSXtimesVOLSMA", Description = "RestrictAdvanceIfLESSXtimesVOLSMA", Order = 380, GroupName = "Parameters")]
		[NinjaScriptProperty]
		private double RestrictAdvanceIfLESSXtimesVOLSMA { get; set; }	
				
		/// <summary>
		/// Double with no Range; starts at 100.
		/// </summary>
		[Display(Name = "RestrictAdvanceIfXtimesVOLSMA", Description = "RestrictAdvanceIfXtimesVOLSMA", Order = 390, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public double RestrictAdvanceIfXtimesVOLSMA { get; set; }	
		
		/// <summary>
		/// Double with no Range; starts at 100, with the FreezeAdvanceXtimesVOLSMA flag false and
		/// FreezeLocationXtimesVOLSMA at 0.
		/// </summary>
		[Display(Name = "FreezeAdvanceIfXtimesVOLSMA", Description = "FreezeAdvanceIfXtimesVOLSMA", Order = 400, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public double FreezeAdvanceIfXtimesVOLSMA { get; set; }	

		/// <summary>
		/// Private, false by default.
		/// </summary>
		[Display(Name = "LimitTimeCloseToAgainstTrendWhenLocked", Description = "LimitTimeCloseToAgainstTrendWhenLocked", Order = 410, GroupName = "Parameters")]
		[NinjaScriptProperty]
		private bool LimitTimeCloseToAgainstTrendWhenLocked { get; set; }	
		
		/// <summary>
		/// Private, Range minimum 1, starting at 10000. The field
		/// ATRFreezeAdvanceIfXBarsPriorDayMultiplier starts at 1 alongside it.
		/// </summary>
		[Display(Name = "ATRFreezeAdvanceIfXBars", Description = "ATRFreezeAdvanceIfXBars", Order = 420, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		private int ATRFreezeAdvanceIfXBars { get; set; }	

		/// <summary>
		/// Private double without a Range, starting at 10; the field
		/// ATRFreezePercentagePriorDayMultiplier starts at 1 beside it.
		/// </summary>
		[Display(Name = "ATRFreezePercentage", Description = "ATRFreezePercentage", Order = 430, GroupName = "Parameters")]
		[NinjaScriptProperty]
		private double ATRFreezePercentage { get; set; }
		
		/// <summary>
		/// Private, false by default; PDBT, PDBTN and PriorDayBarTweeksRating start at 0.
		/// </summary>
		[Display(Name = "AddPriorDayBarTweeks", Description = "AddPriorDayBarTweeks", Order = 440, GroupName = "Parameters")]
		[NinjaScriptProperty]
		private bool AddPriorDayBarTweeks { get; set; }
		
		/// <summary>
		/// Private, false by default, as is the YMATRBadHalfHoursRestrict field.
		/// </summary>
		[Display(Name = "YMATRBadHalfHoursOnly", Description = "YMATRBadHalfHoursOnly", Order = 450, GroupName = "Parameters")]
		[NinjaScriptProperty]
		private bool YMATRBadHalfHoursOnly { get; set; }	
		
		/// <summary>
		/// Private, Range minimum 1, starting at 1000.
		/// </summary>
		[Display(Name = "MaxDistFromVWAPforSetup", Description = "MaxDistFromVWAPforSetup", Order = 460, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		private int MaxDistFromVWAPforSetup { get; set; }	
		
		/// <summary>
		/// Private, Range minimum 1, starting at 1000 like MaxDistFromVWAPforSetup.
		/// </summary>
		[Display(Name = "FreezeCancelifRangeExceeds", Description = "FreezeCancelifRangeExceeds", Order = 470, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		private int FreezeCancelifRangeExceeds { get; set; }	

		/// <summary>
		/// Private, false by default.
		/// </summary>
		[Display(Name = "SeparateFreezeCancelAboveBelowVWAP", Description = "SeparateFreezeCancelAboveBelowVWAP", Order = 480, GroupName = "Parameters")]
		[NinjaScriptProperty]
		private bool SeparateFreezeCancelAboveBelowVWAP { get; set; }	
			
		/// <summary>
		/// Has no Range, so zero and negative tick counts are accepted; starts at 0.
		/// </summary>
		[Display(Name = "VWAPInteractionTicks", Description = "VWAPInteractionTicks", Order = 482, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public int VWAPInteractionTicks { get; set; }

		/// <summary>
		/// Double limited to 0 through 120 by Range; starts at 0, the lower bound.
		/// </summary>
		[Display(Name = "ThreeBarRetraceDisallowAndStop", Description = "ThreeBarRetraceDisallowAndStop", Order = 484, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(0, 120)]
		public double ThreeBarRetraceDisallowAndStop { get; set; }	

		/// <summary>
		/// Same 0 to 120 Range; starts at 66.
		/// </summary>
		[Display(Name = "AfterRetraceAllowIfTicksBeyondVWAP", Description = "AfterRetraceAllowIfTicksBeyondVWAP", Order = 486, GroupName = "Parameters")]
		[NinjaScriptProperty]
		[Range(0, 120)]
		public double AfterRetraceAllowIfTicksBeyondVWAP { get; set; }	
				
		/// <summary>
		/// Private, false by default.
		/// </summary>
		[Display(Name = "TESTINGONLYTurnOnLongOnStop", Description = "TESTINGONLYTurnOnLongOnStop", Order = 490, GroupName = "Parameters")]
		[NinjaScriptProperty]
		private bool TESTINGONLYTurnOnLongOnStop { get; set; }		
			
		/// <summary>
		/// Starts true.
		/// </summary>
		[Display(Name = "RequireBarResetonStoporBarTrail", Description = "RequireBarResetonStoporBarTrail", Order = 500, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool RequireBarResetonStoporBarTrail { get; set; }	

		/// <summary>
		/// Starts false.
		/// </summary>
		[Display(Name = "NoMinSinceExitBars", Description = "NoMinSinceExitBars", Order = 510, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool NoMinSinceExitBars { get; set; }	

		/// <summary>
		/// First of the half-hour Divert flags, which run from 0000 to 2300, with Order rising by
		/// 10 per entry. SetDefaults assigns none of them, so each starts false.
		/// </summary>
		[Display(Name = "Divert0000", Description = "Divert0000", Order = 520, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0000 { get; set; }			
		
		[Display(Name = "Divert0030", Description = "Divert0030", Order = 530, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0030 { get; set; }	

		[Display(Name = "Divert0100", Description = "Divert0100", Order = 540, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0100 { get; set; }	

		[Display(Name = "Divert0130", Description = "Divert0130", Order = 550, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0130 { get; set; }	

		[Display(Name = "Divert0200", Description = "Divert0200", Order = 560, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0200 { get; set; }	
		
		[Display(Name = "Divert0230", Description = "Divert0230", Order = 570, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0230 { get; set; }	

		[Display(Name = "Divert0300", Description = "Divert0300", Order = 580, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0300 { get; set; }	

		[Display(Name = "Divert0330", Description = "Divert0330", Order = 590, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0330 { get; set; }	

		[Display(Name = "Divert0400", Description = "Divert0400", Order = 600, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0400 { get; set; }	
		
		[Display(Name = "Divert0430", Description = "Divert0430", Order = 610, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0430 { get; set; }	

		[Display(Name = "Divert0500", Description = "Divert0500", Order = 620, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0500 { get; set; }	
		
		/// <summary>
		/// One of the four ThisIsSEPARATE flags (0525, 0625, 0725, 0825). Its Order of 630 lists it
		/// between Divert0500 and Divert0530, and each of the other three sits the same way between
		/// its neighbours.
		/// </summary>
		[Display(Name = "Divert0525ThisIsSEPARATE", Description = "Divert0525ThisIsSEPARATE", Order = 630, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0525ThisIsSEPARATE { get; set; }	
		
		[Display(Name = "Divert0530", Description = "Divert0530", Order = 640, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0530 { get; set; }	

		[Display(Name = "Divert0600", Description = "Divert0600", Order = 650, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0600 { get; set; }	
		
		[Display(Name = "Divert0625ThisIsSEPARATE", Description = "Divert0625ThisIsSEPARATE", Order = 660, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0625ThisIsSEPARATE { get; set; }	
		
		[Display(Name = "Divert0630", Description = "Divert0630", Order = 670, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0630 { get; set; }	

		[Display(Name = "Divert0700", Description = "Divert0700", Order = 680, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0700 { get; set; }	
		
		[Display(Name = "Divert0725ThisIsSEPARATE", Description = "Divert0725ThisIsSEPARATE", Order = 690, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0725ThisIsSEPARATE { get; set; }	
		
		[Display(Name = "Divert0730", Description = "Divert0730", Order = 700, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0730 { get; set; }	

		[Display(Name = "Divert0800", Description = "Divert0800", Order = 710, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0800 { get; set; }	
		
		[Display(Name = "Divert0825ThisIsSEPARATE", Description = "Divert0825ThisIsSEPARATE", Order = 720, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0825ThisIsSEPARATE { get; set; }	
		
		[Display(Name = "Divert0830", Description = "Divert0830", Order = 730, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0830 { get; set; }	

		[Display(Name = "Divert0900", Description = "Divert0900", Order = 740, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0900 { get; set; }	
		
		[Display(Name = "Divert0930", Description = "Divert0930", Order = 750, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert0930 { get; set; }		

		[Display(Name = "Divert1000", Description = "Divert1000", Order = 760, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1000 { get; set; }	
		
		[Display(Name = "Divert1030", Description = "Divert1030", Order = 770, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1030 { get; set; }	

		[Display(Name = "Divert1100", Description = "Divert1100", Order = 780, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1100 { get; set; }		
		
		[Display(Name = "Divert1130", Description = "Divert1130", Order = 790, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1130 { get; set; }		
		
		[Display(Name = "Divert1200", Description = "Divert1200", Order = 800, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1200 { get; set; }		
									
		[Display(Name = "Divert1230", Description = "Divert1230", Order = 810, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1230 { get; set; }		
				
		[Display(Name = "Divert1300", Description = "Divert1300", Order = 820, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1300 { get; set; }		
		
		[Display(Name = "Divert1330", Description = "Divert1330", Order = 830, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1330 { get; set; }		
		
		[Display(Name = "Divert1400", Description = "Divert1400", Order = 840, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1400 { get; set; }		
						
		[Display(Name = "Divert1430", Description = "Divert1430", Order = 850, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1430 { get; set; }		
				
		[Display(Name = "Divert1500", Description = "Divert1500", Order = 860, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1500 { get; set; }		

		[Display(Name = "Divert1530", Description = "Divert1530", Order = 870, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1530 { get; set; }		
		
		[Display(Name = "Divert1600", Description = "Divert1600", Order = 880, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1600 { get; set; }		
								
		[Display(Name = "Divert1630", Description = "Divert1630", Order = 890, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1630 { get; set; }		
						
		[Display(Name = "Divert1700", Description = "Divert1700", Order = 900, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1700 { get; set; }		
		
		[Display(Name = "Divert1730", Description = "Divert1730", Order = 910, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1730 { get; set; }		
		
		[Display(Name = "Divert1800", Description = "Divert1800", Order = 920, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1800 { get; set; }		
						
		[Display(Name = "Divert1830", Description = "Divert1830", Order = 930, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1830 { get; set; }		
				
		[Display(Name = "Divert1900", Description = "Divert1900", Order = 940, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1900 { get; set; }		

		[Display(Name = "Divert1930", Description = "Divert1930", Order = 950, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert1930 { get; set; }		

		[Display(Name = "Divert2000", Description = "Divert2000", Order = 960, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert2000 { get; set; }		
								
		[Display(Name = "Divert2030", Description = "Divert2030", Order = 970, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert2030 { get; set; }		
						
		[Display(Name = "Divert2100", Description = "Divert2100", Order = 980, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert2100 { get; set; }		
		
		[Display(Name = "Divert2130", Description = "Divert2130", Order = 990, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert2130 { get; set; }		
		
		[Display(Name = "Divert2200", Description = "Divert2200", Order = 1000, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert2200 { get; set; }		
						
		[Display(Name = "Divert2230", Description = "Divert2230", Order = 1010, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert2230 { get; set; }		
				
		/// <summary>
		/// Order 1020 is the highest in the Parameters group, so this flag is listed last.
		/// </summary>
		[Display(Name = "Divert2300", Description = "Divert2300", Order = 1020, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public bool Divert2300 { get; set; }		
    }
}
