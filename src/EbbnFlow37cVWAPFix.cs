/*
 * Keeps a strategy's running state in fields, steps it through its lifecycle in OnStateChange and
 * adds four buttons to Chart Trader. SetDefaults fixes engine settings, input defaults and field
 * starting values and registers six plots; Configure adds two minute series and ties stops and
 * targets to signal names. Entering Historical builds the buttons on the chart's dispatcher,
 * Realtime swaps stored orders for live ones, and Terminated tears the buttons down. The handlers
 * set public flags and call ForceRefresh, three of them also drawing a note; the panel is present
 * only while this chart's tab is selected, tracked by panelActive.
 */
#region Using declarations
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;
#endregion
//This namespace holds Strategies in this folder and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Strategies
{
	public partial class EbbnFlow37cVWAPFix : Strategy
	{
		/// <summary>
		/// Long-side price fields start at 0 and short-side ones at 1000000 in SetDefaults, so any
		/// instrument price below 1000000 lies above the long starting values and below the short
		/// ones.
		/// </summary>
		private double	CurrentHighestBarCloseWhenFlat;
		private double	CurrentLowestBarCloseWhenFlat;
		private double	CurrTakeTradeLONGLocation;
		private double	CurrTakeTrade2NDLONGLocation;			
		private double	CurrTakeTradeSHORTLocation;
		private double	CurrTakeTrade2NDSHORTLocation;	

		/// <summary>
		/// Start at 0 in SetDefaults; the matching Downbar fields start at 1000000.
		/// </summary>
		private double	UpbarAhigh;
		private double	UpbarAlow;
		private double	UpbarBhigh;
		private double	UpbarBlow;
		private double	UpbarChigh;	
		private double	UpbarClow;	
		private	double	ThreeUpbarHigh;
		private	double	ThreeUpbarLow;
		/// <summary>
		/// Starts true in SetDefaults, while InThreeBarDowntrend is never assigned there and so
		/// starts false.
		/// </summary>
		private bool	InThreeBarUptrend;		
		private int		STEPSThreeBarUPTREND;

		private double	DownbarAhigh; 
		private double	DownbarAlow;	
		private double	DownbarBhigh;
		private double	DownbarBlow;
		private double	DownbarChigh;	
		private double	DownbarClow;
		private	double	ThreeDownbarHigh;	
		private	double	ThreeDownbarLow;
		private bool	InThreeBarDowntrend;	
		private int		STEPSThreeBarDOWNTREND;
		
		

		/// <summary>
		/// Order references kept across bars; on the move to Realtime each non-null one is
		/// exchanged through GetRealtimeOrder.
		/// </summary>
		private Order	Long1ordervar;
		private Order	Long2ordervar;
		private Order	Short1ordervar;
		private Order	Short2ordervar;
		/// <summary>
		/// All four counts start at 0.
		/// </summary>
		private int		Set1stPendingLongOrderCount;
		private int		Set2ndPendingLongOrderCount;
		private int		Set1stPendingShortOrderCount;
		private int		Set2ndPendingShortOrderCount;	
		

		
		/// <summary>
		/// Long entry and trail fields start at 0 and short ones at 1000000, the same split as the
		/// bar-close fields above.
		/// </summary>
		private double	Long1EntryLocationForSettingStop;
		private int		BarTrailTrade1StopCount;
		private double	LONG1BarTrailStopLocation; 
	    private double	Short1EntryLocationForSettingStop;	
		private double	SHORT1BarTrailStopLocation;		
		/// <summary>
		/// Starts at 1 instead of 0, unlike the other counters here.
		/// </summary>
		private int		EnsureTrailingResetWhenFlat;
		
		private double	Long2EntryLocationForSettingStop;
		private int		BarTrailTrade2StopCount;
		private double	LONG2BarTrailStopLocation; 
	    private double	Short2EntryLocationForSettingStop;	
		private double	SHORT2BarTrailStopLocation;	

		private bool	SixETimeRestrict;
		
		private int		HalfHourResetSteps;
		private bool	HalfHourDivertRestrict;
		private int		HalfHourDivertSteps;

		/// <summary>
		/// Long location and stop start at 0 with the long target at 1000000; the short side
		/// mirrors it, with location and stop at 1000000 and target at 0.
		/// </summary>
		private	double	SkippingLong1Location;
		private double	SkippingLong1StopLocation;
		private double	SkippingLong1TargetLocation;
		private	double	SkippingLong2Location;
		private double	SkippingLong2StopLocation;
		private double	SkippingLong2TargetLocation;
		private	double	SkippingShort1Location;
		private double	SkippingShort1StopLocation;
		private double	SkippingShort1TargetLocation;
		private	double	SkippingShort2Location;
		private double	SkippingShort2StopLocation;
		private double	SkippingShort2TargetLocation;	
		
		/// <summary>
		/// All five start false.
		/// </summary>
		private bool	HalfHourDivertLock;
		private bool	PendingLiveLong1Order;
		private bool	PendingLiveShort1Order;
		private bool	PendingDivertedLong1Order;
		private bool	PendingDivertedShort1Order;

		/// <summary>
		/// All three trend-change triggers start false.
		/// </summary>
		private bool    StopOnThreeBarTrendChangeTrigger;
		private bool	AlertOnThreeBarTrendChangeUpTrigger;
		private bool	AlertOnThreeBarTrendChangeDownTrigger;
		
		private int CB;
		private int DivertedEntryBar;
		
		/// <summary>
		/// All start at 0 in SetDefaults.
		/// </summary>
		private double	TriggerBarVolume;
		private double	AfterTriggerToEntryVolume;
		private int		VFTB;	
		private double  BarInProgressAfterTriggerToEntryVolume;				
		private double	CloseOf240BarWhenExceeds3xSMAVolume;
		private bool	RestrictTrades240BarExceeds3xSMAVolume;
		
		private bool    FreezeAdvanceXtimesVOLSMA;
		private double  FreezeLocationXtimesVOLSMA;
		private int		ATRFB;	
		private int		ATR2FB;		
		private double	ATRFreezeRangeCenter;
		private bool    FreezeAdvanceATR;
		/// <summary>
		/// Both multipliers start at 1.
		/// </summary>
		private double	ATRFreezeAdvanceIfXBarsPriorDayMultiplier;
		private double	ATRFreezePercentagePriorDayMultiplier;

		private int		PDBT;
		private int		PDBTN;
		private int		PriorDayBarTweeksRating;

		/// <summary>
		/// Start at 0.5 and 0.236 respectively.
		/// </summary>
		private double  ATRUPMOVEReleaseRetrace;
		private double  ATRDOWNMOVEReleaseRetrace;		
		
		private bool	YMATRBadHalfHoursRestrict;		

		private bool	BreakEvenActivate;		
				
		private int		RAIXT;
		private int		MAIXT;
		private int		FAIXT;	
		private int		DLOGT;
		private int		DSOGT;
		private int		FCIRE;
		
		private int		VWAP3CB;	
		private int		VWAP7CB;
		private int		Retrace11CB;		
		private int		Retrace14CB;
		private int		Retrace11bCB;	
		private int		Retrace14bCB;		
		
		/// <summary>
		/// Both start true, unlike most flags here.
		/// </summary>
		private bool    OnlyAllowTradesBehindVWAPAllow;
		private bool    OnlyAllowTradesBehindRetraceAllow;
		private bool    EnableShortTargetMoveDOWN;
		private bool    EnableShortTargetMoveUP;

		private double  CurrentBarCloseRetraceTarget;
		private bool    EnableShortTargetMoveRETRACE;
		private bool	CloseBarRetraceActivate;
		
		/// <summary>
		/// Starts false, whereas the StartInDivertedMode input defaults to true.
		/// </summary>
		private bool	StartInDivertedModeHasTriggered;
		private int     CBTCB;
		
		private bool	VWAPChartCommentTriggerLong;
		private bool	VWAPChartCommentTriggerShort;
		private bool	ThreeBarTrendChangeToUpVWAPComment;
		private bool	ThreeBarTrendChangeToDownVWAPComment;
		
		private bool	RetraceChartCommentTriggerLong;
		private bool	RetraceChartCommentTriggerShort;
		
		private Series<double>	PlotVWAPUpperLong;
		private Series<double>	PlotVWAPLowerLong;
		private Series<double>	PlotVWAPUpperShort;
		private Series<double>	PlotVWAPLowerShort;
		private Series<double>	PlotRetraceVWAPUpperLong;
		private Series<double>	PlotRetraceVWAPLowerShort;		
	
		/// <summary>
		/// UI elements are kept as fields so RemoveWPFControls and DisposeWPFControls can take out
		/// the exact rows, grids and handlers that were added.
		/// </summary>
		RowDefinition 	addedRow1;
		RowDefinition 	addedRow2;
		ChartTab 		chartTab;
		Chart 			chartWindow;
		Grid 			chartTraderGrid;
		Grid 			chartTraderButtonsGrid;
		Grid 			lowerButtonsGrid;
		Grid 			upperButtonsGrid;
		/// <summary>
		/// Initialized with four null slots; CreateWPFControls allocates a fresh array before
		/// filling it.
		/// </summary>
		Button[] 		buttonsArray = new Button[4];
		/// <summary>
		/// True only between InsertWPFControls and RemoveWPFControls; both check it, so repeated
		/// tab switches never add or remove the rows twice.
		/// </summary>
		bool 			panelActive;
		TabItem 		tabItem;

		/// <summary>
		/// Written by the button handlers on the UI thread; each of the first three handlers sets
		/// one of ForcedDivertOn, ForcedDivertOff and ForcedDivertReset and clears the other two.
		/// </summary>
		public 	bool	ForcedDivertOn;
		public 	bool    ForcedDivertOff;
		public 	bool    ForcedDivertReset;		
		public 	bool	Button4FlattenDivertedTrade;	
		
		public EbbnFlow37cVWAPFix()
		{
			// The license check receives a callback that returns true when the instrument's master
			// type is anything other than a future.
			VendorLicense("PrisaLia", "EbbnFlow", "http://vendor.example", "support@vendor.example",
				()=>{ return Instrument.MasterInstrument.InstrumentType != InstrumentType.Future; });
		}
		
		/// <summary>
		/// Runs at each state change; the platform's passage through SetDefaults, Configure,
		/// DataLoaded, Historical, Realtime and Terminated decides when each branch runs.
		/// </summary>
		protected override void OnStateChange()
		{
			if(State == State.SetDefaults)
			{				
				Description									= @"A highly customizable and automated pullback trading strategy with switchable diverted discretionary trade print and time of day options";
				Name										= "EbbnFlow37cVWAPFix";
				// OnPriceChange runs bar updates when the price changes instead of on every tick,
				// and once per bar on historical data.
				Calculate									= Calculate.OnPriceChange;
				// Two entries per direction, and UniqueEntries applies that cap to each signal
				// name separately, so Long1 and Long2 (or Short1 and Short2) can be open together.
				EntriesPerDirection							= 2;
				EntryHandling			 					= EntryHandling.UniqueEntries;
				// Automatic exit at session close is off, so the 30-second lead time on the next
				// line does not come into play.
				IsExitOnSessionCloseStrategy				= false;
				ExitOnSessionCloseSeconds					= 30;
				IsFillLimitOnTouch							= true;
				MaximumBarsLookBack					        = MaximumBarsLookBack.Infinite;
				OrderFillResolution							= OrderFillResolution.Standard;
				Slippage									= 0;
				// WaitUntilFlat keeps the strategy from trading live until its historical position
				// is flat.
				StartBehavior								= StartBehavior.WaitUntilFlat;
				TimeInForce									= TimeInForce.Gtc;
				TraceOrders									= false;
				// StopCancelClose stops the strategy, cancels its working orders and closes its
				// positions on a realtime order error.
				RealtimeErrorHandling						= RealtimeErrorHandling.StopCancelClose;
				// PerEntryExecution gives each entry fill its own stop and target orders instead
				// of one set for the whole position.
				StopTargetHandling							= StopTargetHandling.PerEntryExecution;
				BarsRequiredToTrade							= 2;
				// A fresh instance per optimization iteration means the field starting values
				// below are assigned anew for each run.
				IsInstantiatedOnEachOptimizationIteration	= true;
				
				TakeTradeDistFromFurthestBarClose			= 16;
				Take2NDTradeDistFromHighestBarClose			= 343;

				Trade1TARGET								= 16;
				Trade1STOP									= 100;
				Trade1BREAKEVEN								= 14;
				Trade2TARGET								= 171;
				Trade2STOP									= 174;

				Trade1ON									= true;
				Trade2ON									= false;
				UseMITOrders								= true;
				
				OutputID									= "Pullback Acc";
				
				InThreeBarUptrendToStart  					= true;
				
				ADDAdvancedBarStop							= true;
				
				// These state fields get their starting values here; no other branch of
				// OnStateChange resets them.
				CurrentHighestBarCloseWhenFlat				= 0;
				CurrentLowestBarCloseWhenFlat				= 1000000;
				
				CurrTakeTradeLONGLocation					= 0;
				CurrTakeTrade2NDLONGLocation				= 0;	
				CurrTakeTradeSHORTLocation					= 1000000;
				CurrTakeTrade2NDSHORTLocation				= 1000000;

				UpbarAhigh									= 0; 
				UpbarAlow									= 0;	
				UpbarBhigh									= 0;
				UpbarBlow									= 0;
				UpbarChigh									= 0;	
				UpbarClow									= 0;
				ThreeUpbarHigh								= 0;
				ThreeUpbarLow								= 0;
				InThreeBarUptrend							= true;		
				STEPSThreeBarUPTREND						= 0;
				DownbarAhigh								= 1000000; 
				DownbarAlow									= 1000000;	
				DownbarBhigh								= 1000000;
				DownbarBlow									= 1000000;
				DownbarChigh								= 1000000;	
				DownbarClow									= 1000000;
				ThreeDownbarHigh							= 1000000;	
				ThreeDownbarLow								= 1000000;
				STEPSThreeBarDOWNTREND						= 0;
				
				Set1stPendingLongOrderCount					= 0;
				Set2ndPendingLongOrderCount					= 0;
				Set1stPendingShortOrderCount				= 0;
				Set2ndPendingShortOrderCount				= 0;
				Long1EntryLocationForSettingStop			= 0;
				
				BarTrailTrade1StopCount						= 0;
				LONG1BarTrailStopLocation					= 0; 
				Short1EntryLocationForSettingStop			= 1000000;	
				SHORT1BarTrailStopLocation					= 1000000;		
				EnsureTrailingResetWhenFlat					= 1;
				
				Long2EntryLocationForSettingStop			= 0;
				BarTrailTrade2StopCount						= 0;
				LONG2BarTrailStopLocation					= 0; 
				Short2EntryLocationForSettingStop			= 1000000;	
				SHORT2BarTrailStopLocation					= 1000000;	
		
				LongsOnlyIgnoreThreeBarTrend				= false;
				ShortsOnlyIgnoreThreeBarTrend				= false;				
				LongsOnlyWHENINThreeBarTrend				= false;
				LongsOnlyWHENINThreeBarDOWNTrend			= false;				
				ShortsOnlyWHENINThreeBarTrend				= false;
				ShortsOnlyWHENINThreeBarUPTrend				= false;
				ThreeBarIndicatorBarSizeMinutes				= 60;
				
				Set6ETimeRestrictions						= false;
				SixETimeRestrict							= false;
				
				ResetEachHalfHour				            = false;
				HalfHourResetSteps							= 0;				
				Set6EHalfHourReset							= false;
				Use6EHalfHourDivert							= false;		
				UseYMHalfHourDivert							= false;			
				UseNQHalfHourDivert							= false;	
				UseNQ16ConservativeHalfHourDivert			= false;
				UseNQ16t16sHalfHourDivert					= false;		
				UseRBConservativeHalfHourDivert				= false;
				UseRBAggressiveHalfHourDivert				= false;		
                UseRB1xAdvance3xFreezeHalfHourDivert		= false;				
				HalfHourDivertRestrict						= false;	
				HalfHourDivertSteps							= 0;

				SkippingLong1Location						= 0;
				SkippingLong1StopLocation					= 0;
				SkippingLong1TargetLocation					= 1000000;		
				SkippingLong2Location						= 0;
				SkippingLong2StopLocation					= 0;
				SkippingLong2TargetLocation					= 1000000;
				SkippingShort1Location						= 1000000;
				SkippingShort1StopLocation					= 1000000;
				SkippingShort1TargetLocation				= 0;		
				SkippingShort2Location						= 1000000;
				SkippingShort2StopLocation					= 1000000;
				SkippingShort2TargetLocation				= 0;

				HalfHourDivertLock							= false;
				PendingLiveLong1Order						= false;
				PendingLiveShort1Order						= false;
				PendingDivertedLong1Order					= false;
				PendingDivertedShort1Order					= false;

				CB											= 0;
				DivertedEntryBar							= 0;

				ExitAt1230PM						  		= false;
				ExitAt1300PM						  		= false;
				ExitAt235PM									= false;
				ExitAt455PMFriday							= false;
				
				IncompleteAddVolumeFilter	                = false;
				TriggerBarVolume							= 0;
				AfterTriggerToEntryVolume					= 0;			
				VFTB										= 0;	
				BarInProgressAfterTriggerToEntryVolume		= 0;
				RestrictAdvanceIfXtimesVOLSMA				= 100;
				RestrictAdvanceIfLESSXtimesVOLSMA			= 0;
				LimitTimeCloseToAgainstTrendWhenLocked		= false;	
				FreezeAdvanceIfXtimesVOLSMA					= 100;
				FreezeAdvanceXtimesVOLSMA					= false;
				FreezeLocationXtimesVOLSMA					= 0;
				
				ATRFreezeAdvanceIfXBars						= 10000;
				ATRFreezePercentage							= 10;
				ATRFreezeAdvanceIfXBarsPriorDayMultiplier	= 1;
				ATRFreezePercentagePriorDayMultiplier		= 1;
				ATRFB										= 0;	
				ATR2FB										= 0;				
				ATRFreezeRangeCenter						= 0;
				FreezeAdvanceATR							= false;
			
				AddPriorDayBarTweeks		                = false;
				PDBT										= 0;
				PDBTN										= 0;
				PriorDayBarTweeksRating						= 0;			
			
				YMATRBadHalfHoursOnly		                = false;
				ATRUPMOVEReleaseRetrace						= 0.5;
				ATRDOWNMOVEReleaseRetrace					= 0.236;				
				YMATRBadHalfHoursRestrict					= false;
	
				BreakEvenActivate							= false;
		
				RAIXT										= 0;		
				MAIXT										= 0;		
				FAIXT										= 0;
			    DLOGT										= 0;	
				DSOGT										= 0;		
				FCIRE										= 0;			
	
				VWAP3CB										= 0;	
				VWAP7CB										= 0;	
				Retrace11CB									= 0;		
				Retrace14CB									= 0;	
				Retrace11bCB								= 0;		
				Retrace14bCB								= 0;			
				MaxDistFromVWAPforSetup						= 1000;	
				FreezeCancelifRangeExceeds					= 1000;
				SeparateFreezeCancelAboveBelowVWAP			= false;
				
				VWAPInteractionTicks						= 0;
				TESTINGONLYTurnOnLongOnStop					= false;
				RequireBarResetonStoporBarTrail				= true;
				NoMinSinceExitBars							= false;
			
			    StopOnThreeBarTrendChangeOnly	            = false;
				StopOnThreeBarTrendChangeTrigger			= false;
				
				AlertOnThreeBarTrendChange		            = false;
				AlertOnThreeBarTrendChangeUpTrigger			= false;
				AlertOnThreeBarTrendChangeDownTrigger		= false;
	
				OnlyAllowTradesBehindVWAPAllow			    = true;
				OnlyAllowTradesBehindRetraceAllow		    = true;

				VWAPChartCommentTriggerLong					= false;
				VWAPChartCommentTriggerShort				= false;
			    ThreeBarTrendChangeToUpVWAPComment			= false;
			    ThreeBarTrendChangeToDownVWAPComment		= false;
				
				RetraceChartCommentTriggerLong				= false;
				RetraceChartCommentTriggerShort				= false;

				// Plots are reached by index in the order added: 0 and 1 are ForestGreen, 2 and 3
				// Magenta, and 4 and 5 Firebrick.
				AddPlot(Brushes.ForestGreen, "PlotVWAPUpperLong");
				AddPlot(Brushes.ForestGreen, "PlotVWAPLowerLong");
				AddPlot(Brushes.Magenta, "PlotVWAPUpperShort");
				AddPlot(Brushes.Magenta, "PlotVWAPLowerShort");
				AddPlot(Brushes.Firebrick, "PlotRetraceVWAPUpperLong");
				AddPlot(Brushes.Firebrick, "PlotRetraceVWAPLowerShort");
				
				ThreeBarRetraceDisallowAndStop				= 0;
				AfterRetraceAllowIfTicksBeyondVWAP			= 66;
				
				StartInDivertedMode							= true;
				StartInDivertedModeHasTriggered  			= false;
				
				ForcedDivertOn 								= false;
				ForcedDivertOff 							= false;      
				ForcedDivertReset 							= false;    		
				Button4FlattenDivertedTrade					= false;			
			}
			else if (State == State.Configure)
			{			
				// The order of the AddDataSeries calls fixes BarsInProgress: 0 is the chart
				// series, 1 this minute series (60 minutes by default), and 2 the 240-minute
				// series.
				AddDataSeries(Data.BarsPeriodType.Minute, ThreeBarIndicatorBarSizeMinutes);//Default of 60
				AddDataSeries(Data.BarsPeriodType.Minute, 240);

				// Stops and targets are tied to signal names and sized in ticks. The final true
				// makes each stop simulated, held locally until touched, and the false on the
				// targets sends them as limit orders. Long1 and Short1 get a stop here but no
				// target.
				SetStopLoss("Long1", CalculationMode.Ticks, Trade1STOP, true);
				SetProfitTarget("Long2", CalculationMode.Ticks, Trade2TARGET, false);
				SetStopLoss("Long2", CalculationMode.Ticks, Trade2STOP, true);
					
				SetStopLoss("Short1", CalculationMode.Ticks, Trade1STOP, true);
				SetProfitTarget("Short2", CalculationMode.Ticks, Trade2TARGET, false);
				SetStopLoss("Short2", CalculationMode.Ticks, Trade2STOP, true);
		    }
			else if (State == State.DataLoaded)
			{				
			}
			else if (State == State.Historical)
			{
				// ChartControl exists only when the strategy runs on a chart; the WPF buttons must
				// be built on the chart's dispatcher thread, and InvokeAsync queues that work
				// without blocking the strategy thread.
				if (ChartControl != null)
					ChartControl.Dispatcher.InvokeAsync((() =>
					{			
						CreateWPFControls();	
					}));
			}
			else if (State == State.Realtime)
			{
				// Orders held from historical processing are replaced with their realtime
				// counterparts, so later checks and changes act on live orders; null references
				// are skipped.
				if (Long1ordervar != null)
				Long1ordervar = GetRealtimeOrder(Long1ordervar);
				
				if (Long2ordervar != null)
				Long2ordervar = GetRealtimeOrder(Long2ordervar);
				
				if (Short1ordervar != null)
				Short1ordervar = GetRealtimeOrder(Short1ordervar);
				
				if (Short2ordervar != null)
				Short2ordervar = GetRealtimeOrder(Short2ordervar);				
			}
			else if (State == State.Terminated)
			{
				// Teardown also goes through the dispatcher because the buttons and grids belong
				// to the UI thread.
				if (ChartControl != null)
					ChartControl.Dispatcher.InvokeAsync((() =>
					{			
						DisposeWPFControls();	
					}));
			}	
		}

		/// <summary>
		/// Fixed text under the tag infobox replaces whatever the other buttons drew, so only the
		/// latest message shows.
		/// </summary>
		protected void Button1Click(object sender, RoutedEventArgs e)
		{
			Draw.TextFixed(this, "infobox", @"Forced Divert On", TextPosition.Center, Brushes.Green, new NinjaTrader.Gui.Tools.SimpleFont("Arial", 25), Brushes.Transparent, Brushes.Transparent, 100);
			ForcedDivertOn = true;      
			ForcedDivertOff = false;      
			ForcedDivertReset = false;     
			ForceRefresh();
		}
		
		protected void Button2Click(object sender, RoutedEventArgs e)
		{
			Draw.TextFixed(this, "infobox", @"Forced Divert Off", TextPosition.Center, Brushes.DarkRed, new NinjaTrader.Gui.Tools.SimpleFont("Arial", 25), Brushes.Transparent, Brushes.Transparent, 100);
			// Setting all three flags each time keeps exactly one of them true after any of the
			// first three clicks.
			ForcedDivertOn = false;      
			ForcedDivertOff = true;      
			ForcedDivertReset = false;    
			ForceRefresh();
		}
		
		protected void Button3Click(object sender, RoutedEventArgs e)
		{
			Draw.TextFixed(this, "infobox", @"Reset Forced Divert", TextPosition.Center, Brushes.DarkOrange, new NinjaTrader.Gui.Tools.SimpleFont("Arial", 25), Brushes.Transparent, Brushes.Transparent, 100);
			ForcedDivertOn = false;      
			ForcedDivertOff = false;      
			ForcedDivertReset = true; 		
			ForceRefresh();
		}
		
		protected void Button4Click(object sender, RoutedEventArgs e)
		{
			// Unlike the first three handlers, this one draws nothing and leaves the three
			// ForcedDivert flags as they are.
			Button4FlattenDivertedTrade = true;	
			ForceRefresh();
		}
		
		protected void CreateWPFControls()
		{
			// If the chart control is not hosted in a Chart window, no controls are built and
			// buttonsArray keeps its null slots.
			chartWindow = Window.GetWindow(ChartControl.Parent) as Chart;
			if (chartWindow == null)
				return;					
			// Chart Trader's content grid is found by its control name; its first child is the
			// grid the new upper row is added to.
			chartTraderGrid 				= ((ChartTrader) chartWindow.FindFirst("ChartWindowChartTraderControl")).Content as Grid;
			chartTraderButtonsGrid 			= chartTraderGrid.Children[0] as Grid;

			upperButtonsGrid = new Grid();
			// Each new grid has three columns with a fixed gap in the middle sized by the
			// MarginBase resource; the upper grid spans three columns of the buttons grid and the
			// lower spans four of the Chart Trader grid.
			Grid.SetColumnSpan(upperButtonsGrid, 3);
			upperButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition());
			upperButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)Application.Current.FindResource("MarginBase")) });
			upperButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition());	

			lowerButtonsGrid = new Grid();
			Grid.SetColumnSpan(lowerButtonsGrid, 4);
			lowerButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition());
			lowerButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength((double)Application.Current.FindResource("MarginBase")) });
			lowerButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition());

			// Heights of 31 and 40 are for the extra rows that will hold the upper and lower
			// button grids.
			addedRow1 						= new RowDefinition { Height = new GridLength(31) };
			addedRow2 						= new RowDefinition { Height = new GridLength(40) };
	  
			// The style is looked up by name in the application resources and given to all four
			// buttons.
			var buttonStyle					= Application.Current.FindResource("BasicEntryButton") as Style;
	
			buttonsArray					= new Button[4];
	
			// The first pass builds all four buttons. The i % 3 test greys the buttons at i = 1 and
			// i = 2, ForceDivertOff and ResetDivert, which leaves ForceDivertOn and
			// ForceDivertedStop with the default style.
			for (int i = 0; i < 4; i++) 
			{
				if (i == 0)
				{
				buttonsArray[0] 			= new Button { Content = "ForceDivertOn", Height = 30, Margin = new Thickness(0, 0, 0, 0), Padding = new Thickness(0, 0, 0, 0), Style = buttonStyle};
				buttonsArray[1] 			= new Button { Content = "ForceDivertOff", Height = 30, Margin = new Thickness(0, 0, 0, 0), Padding = new Thickness(0, 0, 0, 0), Style = buttonStyle};
				buttonsArray[2] 			= new Button { Content = "ResetDivert", Height = 30, Margin = new Thickness(0, 0, 0, 0), Padding = new Thickness(0, 0, 0, 0), Style = buttonStyle};
				buttonsArray[3] 			= new Button { Content = "ForceDivertedStop", Height = 30, Margin = new Thickness(0, 0, 0, 0), Padding = new Thickness(0, 0, 0, 0), Style = buttonStyle};
				}
		
				if (i % 3 != 0) 
				{
				buttonsArray[i].Background 	= Brushes.Gray;
				buttonsArray[i].BorderBrush = Brushes.DimGray;
				}
			}
	
			// Each button gets its own handler; DisposeWPFControls detaches them in the same
			// pairing.
			buttonsArray[0].Click += Button1Click;
			buttonsArray[1].Click += Button2Click;
			buttonsArray[2].Click += Button3Click;
			buttonsArray[3].Click += Button4Click;

			// Buttons 0 and 2 stay in column 0, and buttons 1 and 3 go to column 2, past the gap
			// column.
			Grid.SetColumn(buttonsArray[1], 2);
			Grid.SetColumn(buttonsArray[2], 0);
			Grid.SetColumn(buttonsArray[3], 2);

			// Buttons 0 and 1 go in the upper grid, 2 and 3 in the lower one.
			for (int i = 0; i < 2; i++)
				upperButtonsGrid.Children.Add(buttonsArray[i]);
		
			for (int i = 2; i < 4; i++)
				lowerButtonsGrid.Children.Add(buttonsArray[i]);
	  
			// The panel is shown at once only if this chart's tab is current; otherwise
			// TabChangedHandler adds it when the tab is chosen.
			if (TabSelected())
				InsertWPFControls();

			// Subscribing after the first insert means every later tab switch decides whether the
			// panel stays.
			chartWindow.MainTabControl.SelectionChanged += TabChangedHandler;
		}

		public void DisposeWPFControls()
		{
			if (chartWindow != null)
			{
				// Detaching first means a tab switch during teardown cannot reinsert the panel.
				chartWindow.MainTabControl.SelectionChanged -= TabChangedHandler;
			}

			// Every check tests element 0 only, so elements 1 to 3 are assumed to exist whenever
			// element 0 does; all four are created together in CreateWPFControls. If that returned
			// early, the array still holds no buttons, as the field starts.
			if (buttonsArray[0] != null)
			{
				buttonsArray[0].Click -= Button1Click;
			}
		
			if (buttonsArray[0] != null)
			{
				buttonsArray[1].Click -= Button2Click;
			}
		
			if (buttonsArray[0] != null)
			{
				buttonsArray[2].Click -= Button3Click;
			}
		
			if (buttonsArray[0] != null)
			{
				buttonsArray[3].Click -= Button4Click;
			}

			// Rows and grids come out last; RemoveWPFControls does nothing if the panel was never
			// inserted.
			RemoveWPFControls();
		}

		public void InsertWPFControls()
		{
			// A second call while the rows are already in place returns here, so Chart Trader
			// never gains duplicate rows.
			if (panelActive) 
				return;
			
			// Add a row for the buttons panel
			chartTraderButtonsGrid.RowDefinitions.Add(addedRow1);
			// The new row is the last one, so its index is Count − 1; for a grid that had 3 rows,
			// the added row is index 3.
			Grid.SetRow(upperButtonsGrid, chartTraderButtonsGrid.RowDefinitions.Count - 1);
			chartTraderButtonsGrid.Children.Add(upperButtonsGrid);
		
			chartTraderGrid.RowDefinitions.Add(addedRow2);
			Grid.SetRow(lowerButtonsGrid, chartTraderGrid.RowDefinitions.Count - 1);	
			chartTraderGrid.Children.Add(lowerButtonsGrid);	 
			
			panelActive 					= true;
		}	

		public void RemoveWPFControls()
		{
			// Undoes InsertWPFControls: the added rows and button grids come out of Chart Trader.
			if (!panelActive) 
				return;
			
			// The same RowDefinition instances kept in addedRow1 and addedRow2 are removed, so
			// only the rows this code added are taken out.
			chartTraderButtonsGrid.Children.Remove(upperButtonsGrid);
			chartTraderButtonsGrid.RowDefinitions.Remove(addedRow1);
		
			chartTraderGrid.Children.Remove(lowerButtonsGrid);
			chartTraderGrid.RowDefinitions.Remove(addedRow2);
			
			panelActive 					= false;
		}

		private bool TabSelected()
		{
			// The selected tab is this strategy's when its ChartTab shows this strategy's ChartControl.
			TabItem selectedTab 			= chartWindow.MainTabControl.SelectedItem as TabItem;
			return selectedTab != null && selectedTab.Content is ChartTab && (selectedTab.Content as ChartTab).ChartControl == ChartControl;
		}

		private void TabChangedHandler(object sender, SelectionChangedEventArgs e)
		{
			// The newly selected tab comes first in AddedItems; the panel follows it in and out.
			if (e.AddedItems.Count <= 0)
				return;
			
			// The two fields record the new tab, but the show-or-hide choice comes from
			// TabSelected, which reads the tab control's SelectedItem itself.
			tabItem 						= e.AddedItems[0] as TabItem;
			chartTab 						= tabItem.Content as ChartTab;
			if (TabSelected())
				InsertWPFControls();
			else
				RemoveWPFControls();
		}

	}	
}
