/*
 * Runs the strategy's per-tick logic on the primary series and drives every entry, exit, chart
 * marker and trend state from it. Each call first applies a Reset Low High request from the chart
 * buttons. It then updates a long and a short low-to-high range and places Long1 or Short1 entries
 * from them. Next it updates two day filters, runs a three-bar trend detector on added series 1
 * and a second copy on series 2, and flips trends. It ends with the bar-stop, break-even,
 * trend-change, time and invalidation exits. All state lives in fields shared with OnStateChange
 * and the button handlers, which set flags on the UI thread that the next tick reads. Block order
 * matters: entries read the trend and filter values left by the previous call, while range and
 * step fields are read by later blocks in the same call right after they are written.
 */
#region Using declarations

using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Core;
using NinjaTrader.NinjaScript.DrawingTools;

#endregion
//This namespace holds Strategies in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Strategies
{
    public partial class LetsRun16c : Strategy
    {
		 
		 /// <summary>
		 /// Calculate is OnEachTick in SetDefaults, so this runs on every incoming tick. Close[0],
		 /// High[0] and Low[0] belong to the bar still forming, and index 1 is the last completed
		 /// bar. Entry and exit calls can therefore repeat within one bar while their conditions
		 /// hold, since Position only changes once a fill arrives.
		 /// </summary>
		 protected override void OnBarUpdate()
        {
		 	// Updates of the added series end the call here: series 1 and 2 for the trend
		 	// detectors, the 10-second series 3 and the 1440-minute series 4. All logic runs on
		 	// primary ticks and reads the other series through Highs, Lows, Closes and
		 	// CurrentBars.
		 	if (BarsInProgress != 0) 
            return;
		  	// The trend scans read up to index 24 on series 1 and 2, so both need at least 25 bars
		  	// (CurrentBars counts from 0) before any block runs, and the primary needs index 2.
		  	// Series 4 is not required here and is checked where it is read. Until then nothing is
		  	// drawn or traded, and a pending button request keeps waiting.
		  	if (CurrentBars[0] < 2 || CurrentBars[1] < 24 || CurrentBars[2] < 24)
            return;
		   
		    
           if (OnStartTradingSuspendedNotice == true)
		    {
			 // The infobox tag is shared with the Suspend and Resume handlers, so either click
			 // overwrites this start-up notice in the chart centre.
			 Draw.TextFixed(this, "infobox", "Trading Suspended 2 Start", TextPosition.Center, Brushes.Green, new SimpleFont("Arial", 25), Brushes.Transparent, Brushes.Transparent, 100);
			 // Cleared so the notice is drawn once. Button12SuspendTrading also starts true in
			 // SetDefaults, so no entry is placed until Resume is clicked.
			 OnStartTradingSuspendedNotice = false;
		    }
			
			
			  // Button3Click sets this to 1 on the UI thread. Step 1 captures new anchors from the
			  // forming bar and the nine before it. The long range runs from their lowest low up
			  // to the current price, and the short range from their highest high down to the
			  // current price. Example: close 4010, 10-bar low 4000, 10-bar high 4015 gives long
			  // 4000 to 4010 and short 4015 to 4010.
			  if (Button3TwoStepCommence == 1) 
	        {
			   Button3ResetHighPointLong = Close[0];
               Button3ResetLowPointLong = MIN(Lows[0], 10)[0];
			   Button3ResetHighPointShort = MAX(Highs[0], 10)[0];
               Button3ResetLowPointShort = Close[0];
			  
			   Button3TwoStepCommence = 2; 
			   }
		  
			 
		    // Step 2 runs in the same call, because step 1 has just set 2, so a click takes effect
		    // on the first primary tick after it. The captured anchors replace the live points for
		    // both directions and both tick counts are redrawn; with a 0.25 tick, 4000 to 4010
		    // shows 40.
		    if (Button3TwoStepCommence == 2) 
	        {
			 
			 HighPointLong = Button3ResetHighPointLong;
             LowPointLong = Button3ResetLowPointLong;
			 HighPointShort = Button3ResetHighPointShort;
             LowPointShort = Button3ResetLowPointShort;
			  
			  Draw.TextFixed(this, "infobox2", "                                    Reset Low High", TextPosition.Center, Brushes.DarkOrange, new SimpleFont("Arial", 25), Brushes.Transparent, Brushes.Transparent, 100);
			  // The OnResetLowHigh prefix tells this text apart from the tracking updates, which
			  // write to the same two fixed-text tags and later replace it.
			  Draw.TextFixed(this, "LetsRun Fixed text_long", "OnResetLowHigh LowPointLong is " + LowPointLong.ToString()+".  HighPointLong is " +HighPointLong.ToString()+"= "+Convert.ToInt32((HighPointLong - LowPointLong) / TickSize).ToString() + ".  ", TextPosition.BottomRight);
             Draw.TextFixed(this, "LetsRun Fixed text_short", "OnResetLowHigh HighPointShort is " + HighPointShort.ToString()+".  LowPointShort is " +LowPointShort.ToString()+"= "+Convert.ToInt32((HighPointShort - LowPointShort) / TickSize).ToString() + ".  ", TextPosition.BottomLeft);
 			
			  // Back to idle, so each click is applied once.
			  Button3TwoStepCommence = 0;
			  }
		  
  
		  
		  // BarSequenceLong is 0 only from SetDefaults, so this seeds the long range once. Its
		  // high starts at the last completed close, and its low at the lowest low of the forming
		  // bar and the nine before it, since MIN over period 10 includes index 0.
		  if (BarSequenceLong == 0)
            {
			 		
                 HighStartPointLong = Close[1];
                 LowStartPointLong = MIN(Lows[0], 10)[0];
                 BarSequenceLong = 1;
			   
			}  
		   // Short mirror: the short low starts at the last completed close and the short high at
		   // the 10-bar highest high.
		   if (BarSequenceShort == 0)
            {
			 		
                 LowStartPointShort = Close[1];
                 HighStartPointShort = MAX(Highs[0], 10)[0];
                 BarSequenceShort = 1;
			   
			}   
		   // State 1 copies the seed into the live points and moves to 3 in the same call, so the
		   // state-3 tracking blocks below already run on this first tick.
		   if (BarSequenceLong ==1)
            {
                 HighPointLong = HighStartPointLong;
                 LowPointLong = LowStartPointLong;
                 BarSequenceLong = 3;
			  }
		  if (BarSequenceShort ==1)
            {
                 LowPointShort = LowStartPointShort;
                 HighPointShort = HighStartPointShort;
                 BarSequenceShort = 3;
			  }	
		   
		
		   
		   
		   
		   
		   
		  // In state 2 a bar high above HighPointLong becomes the new high, measured by the bar
		  // high rather than by the close as in state 3. The count is then drawn in lavender 8
		  // ticks above the bar. Whether or not the high moved, the state returns to 3 (the next
		  // block covers the case where it did not).
		  if (BarSequenceLong == 2 && High[0] > HighPointLong)
            {
                HighPointLong = High[0];
                 Draw.TextFixed(this, "LetsRun Fixed text_long", "LowPointLong is " + LowPointLong.ToString()+".  HighPointLong is " +HighPointLong.ToString()+"= "+Convert.ToInt32((HighPointLong - LowPointLong) / TickSize).ToString() + ".  ", TextPosition.BottomRight);
			    BarSequenceLong = 3;
				Draw.Text(this, "TransitionLongCount", Convert.ToInt32((HighPointLong - LowPointLong) / TickSize).ToString(), 0, High[0] + (8 * TickSize),Brushes.Lavender);
			 }
			
		 if(BarSequenceLong == 2 && High[0] <= HighPointLong)
            {
			 BarSequenceLong = 3;
			}
			
		// Mirror of the long state-2 blocks: a lower bar low becomes LowPointShort and the count
		// is drawn 8 ticks under the bar.
		if (BarSequenceShort == 2 && Low[0] < LowPointShort)
            {
                LowPointShort = Low[0];
                 Draw.TextFixed(this, "LetsRun Fixed text_short", "HighPointShort is " + HighPointShort.ToString()+".  LowPointShort is " +LowPointShort.ToString()+"= "+Convert.ToInt32((HighPointShort - LowPointShort) / TickSize).ToString() + ".  ", TextPosition.BottomLeft);
			    BarSequenceShort = 3;
				Draw.Text(this, "TransitionShortCount", Convert.ToInt32((HighPointShort - LowPointShort) / TickSize).ToString(), 0, Low[0] + (-8 * TickSize),Brushes.Lavender);
			 }
			
		 if(BarSequenceShort == 2 && Low[0] >= LowPointShort)
            {
			 BarSequenceShort = 3;
			}
			
		
		
		// State 3 follows the long range by closing price on every tick. A close above the high
		// lifts it, and a close below the low lowers it (further down). The count is
		// (HighPointLong - LowPointLong) / TickSize rounded by Convert.ToInt32; 4000 to 4012.25
		// with a 0.25 tick is 49. Blanking infobox2 clears the reset banner once the range moves.
		if (BarSequenceLong == 3 && Close[0] > HighPointLong)
            {
			 HighPointLong = Close[0];
			Draw.TextFixed(this, "LetsRun Fixed text_long", "LowPointLong is " + LowPointLong.ToString()+".  HighPointLong is " +HighPointLong.ToString()+"= "+Convert.ToInt32((HighPointLong - LowPointLong) / TickSize).ToString() + ".  ", TextPosition.BottomRight);
		   // LiveLongCount is a fixed tag, so the white label moves to the latest bar that
		   // extended the range instead of leaving one label per bar.
		   Draw.Text(this, "LiveLongCount", Convert.ToInt32((HighPointLong - LowPointLong) / TickSize).ToString(), 0, High[0] + (8 * TickSize),Brushes.White);
		Draw.TextFixed(this, "infobox2", " ", TextPosition.Center, Brushes.CadetBlue, new SimpleFont("Arial", 25), Brushes.Transparent, Brushes.Transparent, 100);
		    }	
		
		// The short range is measured down from HighPointShort, so a close below LowPointShort
		// extends it. Its count is drawn 8 ticks under the bar.
		if (BarSequenceShort == 3 && Close[0] < LowPointShort)
            {
			 LowPointShort = Close[0];
			Draw.TextFixed(this, "LetsRun Fixed text_short", "HighPointShort is " + HighPointShort.ToString()+".  LowPointShort is " +LowPointShort.ToString()+"= "+Convert.ToInt32((HighPointShort - LowPointShort) / TickSize).ToString() + ".  ", TextPosition.BottomLeft);
			Draw.Text(this, "LiveShortCount", Convert.ToInt32((HighPointShort - LowPointShort) / TickSize).ToString(), 0, Low[0] + (-8 * TickSize),Brushes.White);
		Draw.TextFixed(this, "infobox2", " ", TextPosition.Center, Brushes.CadetBlue, new SimpleFont("Arial", 25), Brushes.Transparent, Brushes.Transparent, 100);
		    }	
		
		// A close below LowPointLong lowers the long low without touching the high. After the
		// invalidation reset below sets both points to one close, this and the block above are how
		// the range grows again.
		if (BarSequenceLong == 3 && Close[0] < LowPointLong)
            {
			 LowPointLong = Close[0];	 
         Draw.TextFixed(this, "LetsRun Fixed text_long", "LowPointLong is " + LowPointLong.ToString()+".  HighPointLong is " +HighPointLong.ToString()+"= "+Convert.ToInt32((HighPointLong - LowPointLong) / TickSize).ToString() + ".  ", TextPosition.BottomRight);
		    Draw.Text(this, "LiveLongCount", Convert.ToInt32((HighPointLong - LowPointLong) / TickSize).ToString(), 0, High[0] + (8 * TickSize),Brushes.White);
		Draw.TextFixed(this, "infobox2", " ", TextPosition.Center, Brushes.CadetBlue, new SimpleFont("Arial", 25), Brushes.Transparent, Brushes.Transparent, 100);
		}
			
		// A close above HighPointShort lifts the short high, which also widens the short range.
		if (BarSequenceShort == 3 && Close[0] > HighPointShort)
            {
			HighPointShort = Close[0];  
         Draw.TextFixed(this, "LetsRun Fixed text_short", "HighPointShort is " + HighPointShort.ToString()+".  LowPointShort is " +LowPointShort.ToString()+"= "+Convert.ToInt32((HighPointShort - LowPointShort) / TickSize).ToString() + ".  ", TextPosition.BottomLeft);
			Draw.Text(this, "LiveShortCount", Convert.ToInt32((HighPointShort - LowPointShort) / TickSize).ToString(), 0, Low[0] + (-8 * TickSize),Brushes.White);
		Draw.TextFixed(this, "infobox2", " ", TextPosition.Center, Brushes.CadetBlue, new SimpleFont("Arial", 25), Brushes.Transparent, Brushes.Transparent, 100);
		}
		
			
			
	  // Normal long entry. Every nested test below must hold on this tick. The trend detectors run
	  // later in the method, so InThreeBarUptrend and the Second values seen here are those left
	  // by the previous call. BarSequenceLong is 3 from the first tick on, so in practice only the
	  // two switches gate the block.
	  if (BarSequenceLong == 3 && TradeOPPOSITEOfWhatsPrescribed == false && Button12SuspendTrading == false)  
		    {
			// Trend filter: by default longs need the series-1 uptrend.
			// LongsOnlyWHENINThreeBarDOWNTrend turns that into a requirement for the downtrend,
			// and LongsOnlyIgnoreThreeBarTrend or LongOrShortDisregardTrend drop the test.
			if((InThreeBarUptrend == true && LongsOnlyWHENINThreeBarDOWNTrend == false) || 
			     (InThreeBarUptrend == false && LongsOnlyWHENINThreeBarDOWNTrend == true) || 
				  (LongsOnlyIgnoreThreeBarTrend == true) || (LongOrShortDisregardTrend == true))
				{
			   // With RequireFirstAndSecondTrendMatch the series-2 detector must also be in its
			   // uptrend; otherwise its trend is not consulted.
			   if ((RequireFirstAndSecondTrendMatch == true && SecondInThreeBarUptrend==true) || (RequireFirstAndSecondTrendMatch == false))
			    {
			     // With SecondThreeBarMUSTBEINSIDEThreeBar the series-2 range top must not be
			     // above the series-1 range top: ThreeUpbarHigh in an uptrend, ThreeDownbarHigh in
			     // a downtrend. Example: a series-1 top of 4050 with a series-2 top of 4048
			     // passes, while 4052 fails.
			     if ((SecondThreeBarMUSTBEINSIDEThreeBar == true && InThreeBarUptrend == false && SecondThreeUpbarHigh <= ThreeDownbarHigh)||
				       (SecondThreeBarMUSTBEINSIDEThreeBar == true && InThreeBarUptrend == true && SecondThreeUpbarHigh <= ThreeUpbarHigh)||
					    (SecondThreeBarMUSTBEINSIDEThreeBar == false))
				  { 	
				 
			     // Position must be flat, and no short-only switch may be set. With the default
			     // LowHighTriggerDistance of -32 and a 0.25 tick, the price test reads Close - 8 >
			     // LowPointLong. The close therefore has to stand more than 32 ticks above the
			     // long low; a positive value would allow entries below it.
			     if (ShortsOnlyWHENINThreeBarTrend == false && Position.MarketPosition != MarketPosition.Long &&	ShortsOnlyWHENINThreeBarUPTrend == false && ShortsOnlyIgnoreThreeBarTrend == false && Close[0] + LowHighTriggerDistance * TickSize > 
	             LowPointLong && Position.MarketPosition == MarketPosition.Flat)
		          { 
		           // Cool-down, one nested test per exit name: the platform's names for target and
		           // stop fills, and the default names of ExitShort and ExitLong orders. Each exit
		           // must either never have filled (-1) or lie at least MinBarsSinceExitExecution
		           // primary bars back. With the default 6, a stop filled 4 bars ago blocks
		           // entries for two more bars.
		           if (BarsSinceExitExecution (0, "Profit target", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Profit target", 0)  == -1) 
		            {
					if (BarsSinceExitExecution (0, "Stop loss", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Stop loss", 0) == -1) 
		             {
					 if (BarsSinceExitExecution (0, "Buy to cover", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Buy to cover", 0) == -1) 
		              {
					   if (BarsSinceExitExecution (0, "Sell", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Sell", 0) == -1) 
		                {
						// Both day filters are updated further down, so these flags are those left
						// by earlier ticks. Either one being set blocks the long.
						if (NoLongUnlessAboveNumberOverCurrDayLowSuspend == false && NoLongUnlessBelowNumberUnderPrevDayHighSuspend == false)
						  {
						    // The entry is a market order under the signal name Long1, to which
						    // the Configure target and stop and the exits below are tied. The
						    // rectangle spans from the previous bar to this one and up
						    // Trade1Target ticks. Its tag includes CurrentBar, so repeat calls on
						    // one bar redraw a single rectangle. The entry close and bar are kept
						    // for the break-even and bar-stop rules.
						    EnterLong(DefaultQuantity, "Long1"); 
						    Draw.Rectangle(this, CurrentBar.ToString()+"Longrectangle", 1, Close[0], 0, Close[0] + Trade1Target * TickSize,Brushes.Green);
                          	Long1EntryLocationForSettingStop = Close[0];
                          	EntryLocationForSettingStopBar = CurrentBar;
						    }
					    }
					  }
					 }
					}
				  }
				}
			  }
			}
		   }
			
		
	    // Reverse mode. The long conditions are the same, but a short limit is placed at the
	    // current ask under the "Short1" name. The rectangle is still the long-side one, while the
	    // short-side entry location is recorded, since the break-even and bar-trail rules key on
	    // position direction.
	    if (BarSequenceLong == 3 && TradeOPPOSITEOfWhatsPrescribed == true && Button12SuspendTrading == false)  
		    {
			 if((InThreeBarUptrend == true && LongsOnlyWHENINThreeBarDOWNTrend == false) || 
			     (InThreeBarUptrend == false && LongsOnlyWHENINThreeBarDOWNTrend == true) || 
				  (LongsOnlyIgnoreThreeBarTrend == true) || (LongOrShortDisregardTrend == true))
				{
			   if ((RequireFirstAndSecondTrendMatch == true && SecondInThreeBarUptrend==true) || (RequireFirstAndSecondTrendMatch == false))
			    {
			     if ((SecondThreeBarMUSTBEINSIDEThreeBar == true && InThreeBarUptrend == false && SecondThreeUpbarHigh <= ThreeDownbarHigh)||
				       (SecondThreeBarMUSTBEINSIDEThreeBar == true && InThreeBarUptrend == true && SecondThreeUpbarHigh <= ThreeUpbarHigh)||
					    (SecondThreeBarMUSTBEINSIDEThreeBar == false))
				  { 	
				 
			     if (ShortsOnlyWHENINThreeBarTrend == false && Position.MarketPosition != MarketPosition.Long &&
				 	ShortsOnlyWHENINThreeBarUPTrend == false && ShortsOnlyIgnoreThreeBarTrend == false && Close[0] + LowHighTriggerDistance * TickSize > 
	            LowPointLong && Position.MarketPosition == MarketPosition.Flat)
		         { 
		           if (BarsSinceExitExecution (0, "Profit target", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Profit target", 0)  == -1) 
		            {
					if (BarsSinceExitExecution (0, "Stop loss", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Stop loss", 0) == -1) 
		             {
					 if (BarsSinceExitExecution (0, "Buy to cover", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Buy to cover", 0) == -1) 
		              {
					   if (BarsSinceExitExecution (0, "Sell", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Sell", 0) == -1) 
		                {
						if (NoLongUnlessAboveNumberOverCurrDayLowSuspend == false && NoLongUnlessBelowNumberUnderPrevDayHighSuspend == false)
						  {
						    // GetCurrentAsk(0) reads the ask of the primary series at this tick as
						    // the limit price.
						    EnterShortLimit(DefaultQuantity, GetCurrentAsk(0), "Short1");
                          	Draw.Rectangle(this, CurrentBar.ToString()+"Longrectangle", 1, Close[0], 0, Close[0] + Trade1Target * TickSize,Brushes.Green);
						  	Short1EntryLocationForSettingStop = Close[0];
						  	EntryLocationForSettingStopBar = CurrentBar;
						   }
					    }
					  }
					 }
					}
				  }
				}
			  }
			}
		   }
		   
		   
		  // Normal short entry, the mirror of the long one. By default it needs the series-1
		  // downtrend. ShortsOnlyWHENINThreeBarUPTrend turns that into a requirement for the
		  // uptrend, and ShortsOnlyIgnoreThreeBarTrend or LongOrShortDisregardTrend drop the test.
		  if (BarSequenceShort == 3 && TradeOPPOSITEOfWhatsPrescribed == false && Button12SuspendTrading == false)  
		       {
			     if((InThreeBarUptrend == false && ShortsOnlyWHENINThreeBarUPTrend == false) || 
			         (InThreeBarUptrend == true && ShortsOnlyWHENINThreeBarUPTrend == true) || 
				      (ShortsOnlyIgnoreThreeBarTrend == true) || (LongOrShortDisregardTrend == true))
				    {
			       // With RequireFirstAndSecondTrendMatch the series-2 detector must be in its
			       // downtrend.
			       if ((RequireFirstAndSecondTrendMatch == true && SecondInThreeBarUptrend==false) || (RequireFirstAndSecondTrendMatch == false))
			        {
			          // For shorts the inside test is on bottoms: the series-2 range bottom must
			          // not be below the series-1 range bottom, ThreeUpbarLow in an uptrend or
			          // ThreeDownbarLow in a downtrend.
			          if ((SecondThreeBarMUSTBEINSIDEThreeBar == true && InThreeBarUptrend == true && SecondThreeDownbarLow >= ThreeUpbarLow) ||
				         (SecondThreeBarMUSTBEINSIDEThreeBar == true && InThreeBarUptrend == false && SecondThreeDownbarLow >= ThreeDownbarLow) ||
					      (SecondThreeBarMUSTBEINSIDEThreeBar == false))
				       { 	
				 
		           // Position must be flat, and no long-only switch may be set. With
		           // LowHighTriggerDistance at -32 the test reads Close + 32 ticks <
		           // HighPointShort, so the close has to stand more than 32 ticks below the short
		           // high. Unlike the long blocks, no day filter applies here.
		           if (Position.MarketPosition != MarketPosition.Short && LongsOnlyIgnoreThreeBarTrend == false && LongsOnlyWHENINThreeBarTrend == false &&
				   	  LongsOnlyWHENINThreeBarDOWNTrend == false && Close[0] - LowHighTriggerDistance * TickSize < HighPointShort && 
	                  Position.MarketPosition == MarketPosition.Flat)
					{ 
		               if (BarsSinceExitExecution (0, "Profit target", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Profit target", 0)  == -1) 
		                {
					     if (BarsSinceExitExecution (0, "Stop loss", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Stop loss", 0) == -1) 
		                 {
					     if (BarsSinceExitExecution (0, "Buy to cover", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Buy to cover", 0) == -1) 
		                  {
					       if (BarsSinceExitExecution (0, "Sell", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Sell", 0) == -1) 
		                    {
		              	     // Short1 is the name the short target, stop and exits are keyed on.
		              	     // The red rectangle runs Trade1Target ticks down from the close.
		              	     EnterShort(DefaultQuantity, "Short1"); 
							 Draw.Rectangle(this, CurrentBar.ToString()+"Shortrectangle", 1, Close[0], 0, Close[0] - Trade1Target * TickSize,Brushes.Red);
                          	 Short1EntryLocationForSettingStop = Close[0];
                          	 EntryLocationForSettingStopBar = CurrentBar;
						  }
					     }
					    }
					  }
				 	 }
				    }
				  }
				 }
				}
		  
		  
		  
		    // Reverse mode for shorts. A buy limit goes at the current bid under "Long1", and the
		    // long-side entry location is recorded for it.
		    if (BarSequenceShort == 3 && TradeOPPOSITEOfWhatsPrescribed == true && Button12SuspendTrading == false)  
		       {
			     if((InThreeBarUptrend == false && ShortsOnlyWHENINThreeBarUPTrend == false) || 
			         (InThreeBarUptrend == true && ShortsOnlyWHENINThreeBarUPTrend == true) || 
				      (ShortsOnlyIgnoreThreeBarTrend == true) || (LongOrShortDisregardTrend == true))
				    {
			       if ((RequireFirstAndSecondTrendMatch == true && SecondInThreeBarUptrend==false) || (RequireFirstAndSecondTrendMatch == false))
			        {
			          if ((SecondThreeBarMUSTBEINSIDEThreeBar == true && InThreeBarUptrend == true && SecondThreeDownbarLow >= ThreeUpbarLow) ||
				         (SecondThreeBarMUSTBEINSIDEThreeBar == true && InThreeBarUptrend == false && SecondThreeDownbarLow >= ThreeDownbarLow) ||
					      (SecondThreeBarMUSTBEINSIDEThreeBar == false))
				       { 	
				 
		           if (Position.MarketPosition != MarketPosition.Short && LongsOnlyIgnoreThreeBarTrend == false && LongsOnlyWHENINThreeBarTrend == false &&
				   	  LongsOnlyWHENINThreeBarDOWNTrend == false && Close[0] - LowHighTriggerDistance * TickSize < HighPointShort && 
	                  Position.MarketPosition == MarketPosition.Flat)
					{ 
		               if (BarsSinceExitExecution (0, "Profit target", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Profit target", 0)  == -1) 
		                {
					     if (BarsSinceExitExecution (0, "Stop loss", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Stop loss", 0) == -1) 
		                 {
					     if (BarsSinceExitExecution (0, "Buy to cover", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Buy to cover", 0) == -1) 
		                  {
					       if (BarsSinceExitExecution (0, "Sell", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Sell", 0) == -1) 
		                    {
		              	     EnterLongLimit(DefaultQuantity, GetCurrentBid(0), "Long1");
							 Draw.Rectangle(this, CurrentBar.ToString()+"Shortrectangle", 1, Close[0], 0, Close[0] - Trade1Target * TickSize,Brushes.Red);
                          	 Long1EntryLocationForSettingStop = Close[0];
                          	 EntryLocationForSettingStopBar = CurrentBar;
						  }
					     }
					    }
					  }
				 	 }
				    }
				  }
				 }
				}
		  
		   
		   // Invalidation: once the close is more than InvalidateFromLowHighResetTicks below
		   // HighPointLong, both long points collapse onto the close and the count becomes 0. With
		   // the default 16 and a 0.25 tick and a high of 4010, a close of 4005.75 resets (4009.75
		   // < 4010) while 4006 does not. This runs after the entry blocks, so an entry on this
		   // tick used the range before the reset.
		   if (BarSequenceLong == 3 && (Close[0] + InvalidateFromLowHighResetTicks * TickSize) < HighPointLong)
            {
                 HighPointLong = Close[0];
                 LowPointLong = Close[0];
			Draw.TextFixed(this, "LetsRun Fixed text_long", "LowPointLong is " + LowPointLong.ToString()+".  HighPointLong is " +HighPointLong.ToString()+"= "+Convert.ToInt32((HighPointLong - LowPointLong) / TickSize).ToString() + ".  ", TextPosition.BottomRight);
		           Draw.Text(this, "LiveLongCount", Convert.ToInt32((HighPointLong - LowPointLong) / TickSize).ToString(), 0, High[0] + (8 * TickSize),Brushes.White);
			}
			
		   // Short mirror: a close more than InvalidateFromLowHighResetTicks above LowPointShort
		   // collapses the short range onto that close.
		   if (BarSequenceShort == 3 && (Close[0] - InvalidateFromLowHighResetTicks * TickSize) > LowPointShort)
            {
                 HighPointShort = Close[0];
                 LowPointShort = Close[0];
			Draw.TextFixed(this, "LetsRun Fixed text_short", "HighPointShort is " + HighPointShort.ToString()+".  LowPointShort is " +LowPointShort.ToString()+"= "+Convert.ToInt32((HighPointShort - LowPointShort) / TickSize).ToString() + ".  ", TextPosition.BottomLeft);
			Draw.Text(this, "LiveShortCount", Convert.ToInt32((HighPointShort - LowPointShort) / TickSize).ToString(), 0, Low[0] + (-8 * TickSize),Brushes.White);
			}
		   
		   
		   // Realtime-only sound alert near the long trigger. Its price test adds 3 to
		   // LowHighTriggerDistance, so with -32 it fires once the close is more than 29 ticks
		   // above LowPointLong, 3 ticks before the entry test passes. Its trend test accepts the
		   // uptrend whatever LongsOnlyWHENINThreeBarDOWNTrend says, and it ignores the suspend
		   // switch, reverse mode and the day filters.
		   if (BarSequenceLong == 3 && TurnAlertsOn == true && Historicalstatus == false)  
		       {
			     if(InThreeBarUptrend == true || LongsOnlyIgnoreThreeBarTrend == true  || LongOrShortDisregardTrend == true)
				    {
			       if ((RequireFirstAndSecondTrendMatch == true && SecondInThreeBarUptrend==true) || (RequireFirstAndSecondTrendMatch == false))
			        {
			          if ((SecondThreeBarMUSTBEINSIDEThreeBar == true && InThreeBarUptrend == false && SecondThreeUpbarHigh <= ThreeDownbarHigh)||
				         (SecondThreeBarMUSTBEINSIDEThreeBar == true && InThreeBarUptrend == true && SecondThreeUpbarHigh <= ThreeUpbarHigh)||
					      (SecondThreeBarMUSTBEINSIDEThreeBar == false))
				       { 	
				 
		           if (ShortsOnlyWHENINThreeBarTrend == false && Position.MarketPosition != MarketPosition.Long	 &&
				   	   ShortsOnlyIgnoreThreeBarTrend == false && Close[0] + (LowHighTriggerDistance + 3) * TickSize > 
	                  LowPointLong && Position.MarketPosition == MarketPosition.Flat)
					{ 
		               if (BarsSinceExitExecution (0, "Profit target", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Profit target", 0)  == -1) 
		                {
					     if (BarsSinceExitExecution (0, "Stop loss", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Stop loss", 0) == -1) 
		                 {
					     if (BarsSinceExitExecution (0, "Buy to cover", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Buy to cover", 0) == -1) 
		                  {
					       if (BarsSinceExitExecution (0, "Sell", 0) >= MinBarsSinceExitExecution || BarsSinceExitExecution (0, "Sell", 0) == -1) 
		                    {
		              	     // The 60 passed as rearm seconds stops the platform from repeating
		              	     // Alert1 more than once a minute while the condition keeps holding
		              	     // tick after tick.
		              	     Alert("Alert1", Priority.High, "30ticks hit!", @"C:\Users\TraderUser\Documents\NinjaTrader 8\bin\Custom\xtrasounds\thirty.wav", 60, Brushes.Yellow, Brushes.Black);
				          }
					     }
					    }
					  }
				 	 }
				    }
				  }
				 }
				}
		  
		
		 
		   
		 // Series 4 supplies the current-day low. Longs are suspended while the previous close is
		 // within NoLongUnlessAboveNumberOverCurrDayLow ticks of it. A value of 0 disables this
		 // filter, and it waits for the first bar of series 4.
		 if (NoLongUnlessAboveNumberOverCurrDayLow > 0 && CurrentBars[4] >= 0 && Close[1] <= Lows[4] [0] + NoLongUnlessAboveNumberOverCurrDayLow * TickSize)			 
		    {
			 NoLongUnlessAboveNumberOverCurrDayLowSuspend = true;
			 // The red diamond sits 10 ticks over the previous bar's high. Its tag holds
			 // CurrentBar, so each bar on which the filter keeps triggering gets one diamond.
			 Draw.Diamond(this, CurrentBar.ToString()+"TrihgerFilter", true, 1, High[1] + (10 * TickSize),Brushes.Red);
			
		    } 
			
		    // The release needs both the previous and the current close above the same threshold,
		    // and the long range must have shrunk to at most -LowHighTriggerDistance ticks.
		    // Example with a setting of 20, a 0.25 tick and a day low of 3990: the threshold is
		    // 3995. A long range of 40 ticks keeps the suspension even above it, since the default
		    // limit is 32.
		    if (NoLongUnlessAboveNumberOverCurrDayLow > 0 && CurrentBars[4] >= 0 && Close[1] > Lows[4] [0] + NoLongUnlessAboveNumberOverCurrDayLow * TickSize 
			  && Close[0] > Lows[4] [0] + NoLongUnlessAboveNumberOverCurrDayLow * TickSize && (HighPointLong - LowPointLong) / TickSize <= -1 * LowHighTriggerDistance)			 
		    {
			 NoLongUnlessAboveNumberOverCurrDayLowSuspend = false;
			 }
			 
			 
		    // Series 4 index 1 supplies the previous-day high, so this waits for the second bar of
		    // series 4. Longs are suspended once the close reaches or passes it.
		    if (NoLongUnlessBelowNumberUnderPrevDayHigh == true && CurrentBars[4] >= 1 && Close[0] >= Highs[4] [1])			 
		    {
			 // The orange diamond reuses the red one's per-bar tag, so on a bar where both filters
			 // trigger only the orange one remains.
			 NoLongUnlessBelowNumberUnderPrevDayHighSuspend = true;
			 Draw.Diamond(this, CurrentBar.ToString()+"TrihgerFilter", true, 1, High[1] + (10 * TickSize),Brushes.Orange);
			
		    } 
			
		    // It is released only when the close is back under the previous-day high and the long
		    // range is at most -LowHighTriggerDistance ticks, 32 by default.
		    if (NoLongUnlessBelowNumberUnderPrevDayHigh == true && CurrentBars[4] >= 1 && Close[0] < Highs[4] [1] 
			 && (HighPointLong - LowPointLong) / TickSize <= -1 * LowHighTriggerDistance)			 
		    {
			 NoLongUnlessBelowNumberUnderPrevDayHighSuspend = false;
			 }
			 
			 
		//************** Go long in Three Bar Up Trend!***************			
			
		
		
		if (InThreeBarUptrendToStart == true && STEPSThreeBarUPTREND == 0)
		  {
		    // InThreeBarUptrendToStart picks which detector starts. When it is true, step 0 turns
		    // on the up detector here, and the down detector stays at step 0 until the first flip
		    // to down sets it to 1. When it is false, the down start further below does the
		    // mirror. Series 1 is the ThreeBarIndicatorBarSizeMinutes series added first in
		    // Configure.
		    InThreeBarUptrend = true;
		    STEPSThreeBarUPTREND = 1;
		   }
		
		

		// Step A: index 1 is the last completed series-1 bar. UpbarAhigh starts at 0, so the first
		// completed bar becomes A, and afterwards only a higher high replaces it; A is the highest
		// completed high since the trend began and sets the range top. The test runs at every step
		// above 0, so a new high restarts the B and C search, while between new highs the step
		// rests at 1.
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND > 0 && Highs[1][1] > UpbarAhigh)
		  {
		    UpbarAhigh = Highs[1][1];
		    UpbarAlow = Lows[1][1];
			ThreeUpbarHigh = Highs[1][1];
		    STEPSThreeBarUPTREND = 2;
		   }


		// Step B: scanning back 2..23 bars, the first bar whose low is under A's low becomes B.
		// These blocks run in ascending order and each moves the step on to 3, so the nearest
		// qualifying bar wins. The CurrentBars guard keeps each index valid.
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][2] < UpbarAlow  && CurrentBars[1] >1)
		  {
		    // Only B's low is read afterwards, as the level that bar C must undercut; its high is
		    // stored alongside.
		    UpbarBlow = Lows[1][2];
			UpbarBhigh = Highs[1][2];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		// Example: A's low is 4000, bar 2 back has a low of 4003 and bar 3 back a low of 3998. The
		// index-2 block fails, and this one takes bar 3 as B and moves to step 3. The later B
		// blocks then fail their step test, and the C blocks run in this same call.
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][3] < UpbarAlow  && CurrentBars[1] >2)
		  {
		    UpbarBlow = Lows[1][3];
			UpbarBhigh = Highs[1][3];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][4] < UpbarAlow  && CurrentBars[1] >3)
		  {
		    UpbarBlow = Lows[1][4];
			UpbarBhigh = Highs[1][4];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][5] < UpbarAlow  && CurrentBars[1] >4)
		  {
		    UpbarBlow = Lows[1][5];
			UpbarBhigh = Highs[1][5];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][6] < UpbarAlow  && CurrentBars[1] >5)
		  {
		    UpbarBlow = Lows[1][6];
			UpbarBhigh = Highs[1][6];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][7] < UpbarAlow  && CurrentBars[1] >6)
		  {
		    UpbarBlow = Lows[1][7];
			UpbarBhigh = Highs[1][7];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][8] < UpbarAlow  && CurrentBars[1] >7)
		  {
		    UpbarBlow = Lows[1][8];
			UpbarBhigh = Highs[1][8];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][9] < UpbarAlow  && CurrentBars[1] >8)
		  {
		    UpbarBlow = Lows[1][9];
			UpbarBhigh = Highs[1][9];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][10] < UpbarAlow  && CurrentBars[1] >9)
		  {
		    UpbarBlow = Lows[1][10];
			UpbarBhigh = Highs[1][10];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][11] < UpbarAlow  && CurrentBars[1] >10)
		  {
		    UpbarBlow = Lows[1][11];
			UpbarBhigh = Highs[1][11];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][12] < UpbarAlow  && CurrentBars[1] >11)
		  {
		    UpbarBlow = Lows[1][12];
			UpbarBhigh = Highs[1][12];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][13] < UpbarAlow  && CurrentBars[1] >12)
		  {
		    UpbarBlow = Lows[1][13];
			UpbarBhigh = Highs[1][13];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][14] < UpbarAlow  && CurrentBars[1] >13)
		  {
		    UpbarBlow = Lows[1][14];
			UpbarBhigh = Highs[1][14];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][15] < UpbarAlow  && CurrentBars[1] >14)
		  {
		    UpbarBlow = Lows[1][15];
			UpbarBhigh = Highs[1][15];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][16] < UpbarAlow  && CurrentBars[1] >15)
		  {
		    UpbarBlow = Lows[1][16];
			UpbarBhigh = Highs[1][16];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][17] < UpbarAlow  && CurrentBars[1] >16)
		  {
		    UpbarBlow = Lows[1][17];
			UpbarBhigh = Highs[1][17];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][18] < UpbarAlow  && CurrentBars[1] >17)
		  {
		    UpbarBlow = Lows[1][18];
			UpbarBhigh = Highs[1][18];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][19] < UpbarAlow  && CurrentBars[1] >18)
		  {
		    UpbarBlow = Lows[1][19];
			UpbarBhigh = Highs[1][19];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][20] < UpbarAlow  && CurrentBars[1] >19)
		  {
		    UpbarBlow = Lows[1][20];
			UpbarBhigh = Highs[1][20];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][21] < UpbarAlow  && CurrentBars[1] >20)
		  {
		    UpbarBlow = Lows[1][21];
			UpbarBhigh = Highs[1][21];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][22] < UpbarAlow  && CurrentBars[1] >21)
		  {
		    UpbarBlow = Lows[1][22];
			UpbarBhigh = Highs[1][22];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][23] < UpbarAlow  && CurrentBars[1] >22)
		  {
		    UpbarBlow = Lows[1][23];
			UpbarBhigh = Highs[1][23];
		    
		    STEPSThreeBarUPTREND = 3;
		   }
		
		// No B found: every scan block failed, so bar 23 back is at or above A's low and that part
		// of the test always holds here. The range bottom falls back to A's low, and the step
		// returns to 1. If the last completed close is already under the stored ThreeUpbarLow,
		// this does not fire; the step stays at 2 and the scan repeats on the next tick.
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 2 && Lows[1][23] >= UpbarAlow  && CurrentBars[1] >22 && Closes[1][1] >= ThreeUpbarLow)
		  {
			ThreeUpbarLow = UpbarAlow;
			
			Draw.Text(this, "unique1", "TEST Lookback was limited to 23 bars and no bar had a low lower than the last A bar!", 1, Lows[1][1]);	
         // DarkViolet marks a bottom taken from this fallback, and LawnGreen one set by a real C
         // bar. Both use the UpRangePaint tag, so only the latest range is shaded, and a flip to
         // down removes it.
         Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.DarkViolet, Brushes.Aquamarine, 15);				
		    STEPSThreeBarUPTREND = 1;
		   }
		
		
		
		//***Bar C assignments***
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][3] < UpbarBlow  && CurrentBars[1] >2)
		  {
		    // Step C: scanning 3..24 bars back, the nearest bar whose low is under B's low becomes
		    // C, and its low becomes ThreeUpbarLow. Bars nearer than B have lows at or above A's
		    // low, above B's, so C is always older than B. Example: with B at index 3 with a low
		    // of 3998, an index-4 low of 3995 becomes C, and the range bottom is 3995.
		    UpbarClow = Lows[1][3];
			UpbarChigh = Highs[1][3];
		    ThreeUpbarLow = Lows[1][3];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][4] < UpbarBlow  && CurrentBars[1] >3)
		  {
		    UpbarClow = Lows[1][4];
			UpbarChigh = Highs[1][4];
		    ThreeUpbarLow = Lows[1][4];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][5] < UpbarBlow  && CurrentBars[1] >4)
		  {
		    UpbarClow = Lows[1][5];
			UpbarChigh = Highs[1][5];
		    ThreeUpbarLow = Lows[1][5];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][6] < UpbarBlow  && CurrentBars[1] >5)
		  {
		    UpbarClow = Lows[1][6];
			UpbarChigh = Highs[1][6];
		    ThreeUpbarLow = Lows[1][6];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][7] < UpbarBlow  && CurrentBars[1] >6)
		  {
		    UpbarClow = Lows[1][7];
			UpbarChigh = Highs[1][7];
		    ThreeUpbarLow = Lows[1][7];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][8] < UpbarBlow  && CurrentBars[1] >7)
		  {
		    UpbarClow = Lows[1][8];
			UpbarChigh = Highs[1][8];
		    ThreeUpbarLow = Lows[1][8];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][9] < UpbarBlow  && CurrentBars[1] >8)
		  {
		    UpbarClow = Lows[1][9];
			UpbarChigh = Highs[1][9];
		    ThreeUpbarLow = Lows[1][9];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][10] < UpbarBlow  && CurrentBars[1] >9)
		  {
		    UpbarClow = Lows[1][10];
			UpbarChigh = Highs[1][10];
		    ThreeUpbarLow = Lows[1][10];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][11] < UpbarBlow  && CurrentBars[1] >10)
		  {
		    UpbarClow = Lows[1][11];
			UpbarChigh = Highs[1][11];
		    ThreeUpbarLow = Lows[1][11];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][12] < UpbarBlow  && CurrentBars[1] >11)
		  {
		    UpbarClow = Lows[1][12];
			UpbarChigh = Highs[1][12];
		    ThreeUpbarLow = Lows[1][12];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][13] < UpbarBlow  && CurrentBars[1] >12)
		  {
		    UpbarClow = Lows[1][13];
			UpbarChigh = Highs[1][13];
		    ThreeUpbarLow = Lows[1][13];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][14] < UpbarBlow  && CurrentBars[1] >13)
		  {
		    UpbarClow = Lows[1][14];
			UpbarChigh = Highs[1][14];
		    ThreeUpbarLow = Lows[1][14];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][15] < UpbarBlow  && CurrentBars[1] >14)
		  {
		    UpbarClow = Lows[1][15];
			UpbarChigh = Highs[1][15];
		    ThreeUpbarLow = Lows[1][15];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][16] < UpbarBlow  && CurrentBars[1] >15)
		  {
		    UpbarClow = Lows[1][16];
			UpbarChigh = Highs[1][16];
		    ThreeUpbarLow = Lows[1][16];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][17] < UpbarBlow  && CurrentBars[1] >16)
		  {
		    UpbarClow = Lows[1][17];
			UpbarChigh = Highs[1][17];
		    ThreeUpbarLow = Lows[1][17];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][18] < UpbarBlow  && CurrentBars[1] >17)
		  {
		    UpbarClow = Lows[1][18];
			UpbarChigh = Highs[1][18];
		    ThreeUpbarLow = Lows[1][18];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][19] < UpbarBlow  && CurrentBars[1] >18)
		  {
		    UpbarClow = Lows[1][19];
			UpbarChigh = Highs[1][19];
		    ThreeUpbarLow = Lows[1][19];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][20] < UpbarBlow  && CurrentBars[1] >19)
		  {
		    UpbarClow = Lows[1][20];
			UpbarChigh = Highs[1][20];
		    ThreeUpbarLow = Lows[1][20];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][21] < UpbarBlow  && CurrentBars[1] >20)
		  {
		    UpbarClow = Lows[1][21];
			UpbarChigh = Highs[1][21];
		    ThreeUpbarLow = Lows[1][21];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][22] < UpbarBlow  && CurrentBars[1] >21)
		  {
		    UpbarClow = Lows[1][22];
			UpbarChigh = Highs[1][22];
		    ThreeUpbarLow = Lows[1][22];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][23] < UpbarBlow  && CurrentBars[1] >22)
		  {
		    UpbarClow = Lows[1][23];
			UpbarChigh = Highs[1][23];
		    ThreeUpbarLow = Lows[1][23];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }
		
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][24] < UpbarBlow  && CurrentBars[1] >23)
		  {
		    UpbarClow = Lows[1][24];
			UpbarChigh = Highs[1][24];
		    ThreeUpbarLow = Lows[1][24];
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
		    STEPSThreeBarUPTREND = 1;
		   }	
		   
		   
		// No C found: bar 24 back is then at or above B's low, so this always fires, and the
		// bottom falls back to B's low. Step 3 therefore never outlasts the call in which B was
		// found.
		if (InThreeBarUptrend == true && STEPSThreeBarUPTREND == 3 && Lows[1][24] >= UpbarBlow  && CurrentBars[1] >23)
		  {
			ThreeUpbarLow = UpbarBlow;
			
			Draw.RegionHighlightY(this,"UpRangePaint", false, ThreeUpbarLow, ThreeUpbarHigh, Brushes.LawnGreen, Brushes.Aquamarine, 15);
			Draw.Text(this, "unique2", "Lookback was limited to 24 bars and no bar had a low lower than the last B bar! Setting ThreeUpBarLow to UpbarBlow!!", 1, Lows[1][1]);			    
			STEPSThreeBarUPTREND = 1;
		   }
		
		//End of Setting Bar C
		
		
		
		
		
		
		
		
		
		//***************** Go SHORT in Three Bar DOWN Trend!***************
		  
		  
		
		
		if (InThreeBarUptrendToStart == false && STEPSThreeBarDOWNTREND == 0)
		   {
		    // Down-start mirror of the up start: the down detector begins at step 1 only when
		    // InThreeBarUptrendToStart is false.
		    InThreeBarUptrend = false;
		    STEPSThreeBarDOWNTREND = 1;
		  }
		
		
		// Down step A: DownbarAlow starts at 1000000, so the first completed series-1 low becomes
		// A, and afterwards only a lower low replaces it. ThreeDownbarLow is the range bottom. A
		// new low restarts the B and C search because the test runs at every step above 0.
		if (InThreeBarUptrend == false && Lows[1][1] < DownbarAlow && STEPSThreeBarDOWNTREND > 0)
		  {
		    DownbarAhigh = Highs[1][1];
		    DownbarAlow = Lows[1][1];
		    ThreeDownbarLow = Lows[1][1];
		    STEPSThreeBarDOWNTREND = 2;
		   }


		// Down step B: the nearest bar within 2..23 back with a high above A's high wins.
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][2] > DownbarAhigh  && CurrentBars[1] >1)
		  {
		    DownbarBlow = Lows[1][2];
			DownbarBhigh = Highs[1][2];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		// Example: A's high is 4050, bar 2 back has a high of 4048 and bar 3 back a high of 4053.
		// The index-2 block fails, and this one takes bar 3 as B and moves to step 3.
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][3] > DownbarAhigh  && CurrentBars[1] >2)
		  {
		    DownbarBlow = Lows[1][3];
			DownbarBhigh = Highs[1][3];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][4] > DownbarAhigh  && CurrentBars[1] >3)
		  {
		    DownbarBlow = Lows[1][4];
			DownbarBhigh = Highs[1][4];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][5] > DownbarAhigh  && CurrentBars[1] >4)
		  {
		    DownbarBlow = Lows[1][5];
			DownbarBhigh = Highs[1][5];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][6] > DownbarAhigh  && CurrentBars[1] >5)
		  {
		    DownbarBlow = Lows[1][6];
			DownbarBhigh = Highs[1][6];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][7] > DownbarAhigh  && CurrentBars[1] >6)
		  {
		    DownbarBlow = Lows[1][7];
			DownbarBhigh = Highs[1][7];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][8] > DownbarAhigh  && CurrentBars[1] >7)
		  {
		    DownbarBlow = Lows[1][8];
			DownbarBhigh = Highs[1][8];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][9] > DownbarAhigh  && CurrentBars[1] >8)
		  {
		    DownbarBlow = Lows[1][9];
			DownbarBhigh = Highs[1][9];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][10] > DownbarAhigh  && CurrentBars[1] >9)
		  {
		    DownbarBlow = Lows[1][10];
			DownbarBhigh = Highs[1][10];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][11] > DownbarAhigh  && CurrentBars[1] >10)
		  {
		    DownbarBlow = Lows[1][11];
			DownbarBhigh = Highs[1][11];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][12] > DownbarAhigh  && CurrentBars[1] >11)
		  {
		    DownbarBlow = Lows[1][12];
			DownbarBhigh = Highs[1][12];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][13] > DownbarAhigh  && CurrentBars[1] >12)
		  {
		    DownbarBlow = Lows[1][13];
			DownbarBhigh = Highs[1][13];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][14] > DownbarAhigh  && CurrentBars[1] >13)
		  {
		    DownbarBlow = Lows[1][14];
			DownbarBhigh = Highs[1][14];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][15] > DownbarAhigh  && CurrentBars[1] >14)
		  {
		    DownbarBlow = Lows[1][15];
			DownbarBhigh = Highs[1][15];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][16] > DownbarAhigh  && CurrentBars[1] >15)
		  {
		    DownbarBlow = Lows[1][16];
			DownbarBhigh = Highs[1][16];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][17] > DownbarAhigh  && CurrentBars[1] >16)
		  {
		    DownbarBlow = Lows[1][17];
			DownbarBhigh = Highs[1][17];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][18] > DownbarAhigh  && CurrentBars[1] >17)
		  {
		    DownbarBlow = Lows[1][18];
			DownbarBhigh = Highs[1][18];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][19] > DownbarAhigh  && CurrentBars[1] >18)
		  {
		    DownbarBlow = Lows[1][19];
			DownbarBhigh = Highs[1][19];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][20] > DownbarAhigh  && CurrentBars[1] >19)
		  {
		    DownbarBlow = Lows[1][20];
			DownbarBhigh = Highs[1][20];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][21] > DownbarAhigh  && CurrentBars[1] >20)
		  {
		    DownbarBlow = Lows[1][21];
			DownbarBhigh = Highs[1][21];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][22] > DownbarAhigh  && CurrentBars[1] >21)
		  {
		    DownbarBlow = Lows[1][22];
			DownbarBhigh = Highs[1][22];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][23] > DownbarAhigh  && CurrentBars[1] >22)
		  {
		    DownbarBlow = Lows[1][23];
			DownbarBhigh = Highs[1][23];
		    
		    STEPSThreeBarDOWNTREND = 3;
		   }
		
		// No down B found: the bar-23 test always holds at that point, so the range top falls back
		// to A's high. If the last completed close is above the stored ThreeDownbarHigh, the block
		// does not fire; the step stays at 2 and the scan repeats on the next tick.
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 2 && Highs[1][23] <= DownbarAhigh  && CurrentBars[1] >22 && Closes[1][1] <= ThreeDownbarHigh)
		  {
			ThreeDownbarHigh = DownbarAhigh;
			
			Draw.Text(this, "unique3", "TEST Lookback was limited to 23 bars and no bar had a high higher than the last A bar!", 1, Highs[1][1]);	
         Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.DarkViolet, Brushes.LightCoral, 15);		     
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		
		
		//***Bar C assignments***
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][3] > DownbarBhigh  && CurrentBars[1] >2)
		  {
		    // Down step C: the nearest bar 3..24 back with a high above B's high becomes C, and
		    // its high becomes ThreeDownbarHigh, the level a later close must break to flip the
		    // trend up. Bars nearer than B have highs at or under A's high, below B's, so C is
		    // always older than B.
		    DownbarClow = Lows[1][3];
			DownbarChigh = Highs[1][3];
		    ThreeDownbarHigh = Highs[1][3];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);  
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][4] > DownbarBhigh  && CurrentBars[1] >3)
		  {
		    DownbarClow = Lows[1][4];
			DownbarChigh = Highs[1][4];
		    ThreeDownbarHigh = Highs[1][4]; 	
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);   
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][5] > DownbarBhigh  && CurrentBars[1] >4)
		  {
		    DownbarClow = Lows[1][5];
			DownbarChigh = Highs[1][5];
		    ThreeDownbarHigh = Highs[1][5];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15); 
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][6] > DownbarBhigh  && CurrentBars[1] >5)
		  {
		    DownbarClow = Lows[1][6];
			DownbarChigh = Highs[1][6];
		    ThreeDownbarHigh = Highs[1][6]; 
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);  
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][7] > DownbarBhigh  && CurrentBars[1] >6)
		  {
		    DownbarClow = Lows[1][7];
			DownbarChigh = Highs[1][7];
		    ThreeDownbarHigh = Highs[1][7];   
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][8] > DownbarBhigh  && CurrentBars[1] >7)
		  {
		    DownbarClow = Lows[1][8];
			DownbarChigh = Highs[1][8];
		    ThreeDownbarHigh = Highs[1][8];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][9] > DownbarBhigh  && CurrentBars[1] >8)
		  {
		    DownbarClow = Lows[1][9];
			DownbarChigh = Highs[1][9];
		    ThreeDownbarHigh = Highs[1][9];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][10] > DownbarBhigh  && CurrentBars[1] >9)
		  {
		    DownbarClow = Lows[1][10];
			DownbarChigh = Highs[1][10];
		    ThreeDownbarHigh = Highs[1][10];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][11] > DownbarBhigh  && CurrentBars[1] >10)
		  {
		    DownbarClow = Lows[1][11];
			DownbarChigh = Highs[1][11];
		    ThreeDownbarHigh = Highs[1][11]; 
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15); 
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][12] > DownbarBhigh  && CurrentBars[1] >11)
		  {
		    DownbarClow = Lows[1][12];
			DownbarChigh = Highs[1][12];
		    ThreeDownbarHigh = Highs[1][12];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][13] > DownbarBhigh  && CurrentBars[1] >12)
		  {
		    DownbarClow = Lows[1][13];
			DownbarChigh = Highs[1][13];
		    ThreeDownbarHigh = Highs[1][13];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][14] > DownbarBhigh  && CurrentBars[1] >13)
		  {
		    DownbarClow = Lows[1][14];
			DownbarChigh = Highs[1][14];
		    ThreeDownbarHigh = Highs[1][14];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][15] > DownbarBhigh  && CurrentBars[1] >14)
		  {
		    DownbarClow = Lows[1][15];
			DownbarChigh = Highs[1][15];
		    ThreeDownbarHigh = Highs[1][15];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][16] > DownbarBhigh  && CurrentBars[1] >15)
		  {
		    DownbarClow = Lows[1][16];
			DownbarChigh = Highs[1][16];
		    ThreeDownbarHigh = Highs[1][16];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][17] > DownbarBhigh  && CurrentBars[1] >16)
		  {
		    DownbarClow = Lows[1][17];
			DownbarChigh = Highs[1][17];
		    ThreeDownbarHigh = Highs[1][17];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][18] > DownbarBhigh  && CurrentBars[1] >17)
		  {
		    DownbarClow = Lows[1][18];
			DownbarChigh = Highs[1][18];
		    ThreeDownbarHigh = Highs[1][18];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][19] > DownbarBhigh  && CurrentBars[1] >18)
		  {
		    DownbarClow = Lows[1][19];
			DownbarChigh = Highs[1][19];
		    ThreeDownbarHigh = Highs[1][19];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][20] > DownbarBhigh  && CurrentBars[1] >19)
		  {
		    DownbarClow = Lows[1][20];
			DownbarChigh = Highs[1][20];
		    ThreeDownbarHigh = Highs[1][20];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][21] > DownbarBhigh  && CurrentBars[1] >20)
		  {
		    DownbarClow = Lows[1][21];
			DownbarChigh = Highs[1][21];
		    ThreeDownbarHigh = Highs[1][21];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][22] > DownbarBhigh  && CurrentBars[1] >21)
		  {
		    DownbarClow = Lows[1][22];
			DownbarChigh = Highs[1][22];
		    ThreeDownbarHigh = Highs[1][22];  
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][23] > DownbarBhigh  && CurrentBars[1] >22)
		  {
		    DownbarClow = Lows[1][23];
			DownbarChigh = Highs[1][23];
		    ThreeDownbarHigh = Highs[1][23]; 
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15); 
		    STEPSThreeBarDOWNTREND = 1;
		   }
		
		if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][24] > DownbarBhigh  && CurrentBars[1] >23)
		  {
		    DownbarClow = Lows[1][24];
			DownbarChigh = Highs[1][24];
		    ThreeDownbarHigh = Highs[1][24]; 
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15); 
		    STEPSThreeBarDOWNTREND = 1;
		   }	


		 // No down C found: bar 24 back is then at or under B's high, so this always fires and the
		 // top falls back to B's high. As on the up side, step 3 never outlasts the call.
		 if (InThreeBarUptrend == false && STEPSThreeBarDOWNTREND == 3 && Highs[1][24] <= DownbarBhigh  && CurrentBars[1] >23)
		  {
			ThreeDownbarHigh = DownbarBhigh;
			
			Draw.RegionHighlightY(this,"DownRangePaint", false, ThreeDownbarLow, ThreeDownbarHigh, Brushes.LightSalmon, Brushes.LightCoral, 15);
			Draw.Text(this, "unique4", "Lookback was limited to 24 bars and no bar had a high higher than the last B bar! Setting ThreeDownBarHigh to DownbarBhigh!!", 1, Lows[1][1]);			    
			STEPSThreeBarDOWNTREND = 1;
		   }

		///////////////////////////////////////////////////
			
			
			
			//**********Process  Going Long in Three Bar Uptrend, End Trend!!**********			
			
		
		
		if (InThreeBarUptrend == true && Closes[1][1] < ThreeUpbarLow && HalfHourDivertRestrict == false)
		    {  
		    // Flip to down: the last completed series-1 close fell under the range bottom. Three
		    // variants are keyed on HalfHourDivertRestrict and HalfHourDivertLock, and at most one
		    // fires per call, since each sets InThreeBarUptrend false, which fails the others.
		    // Zeroing the up fields means ThreeUpbarLow of 0 cannot trigger again and step A takes
		    // the next bar. Only this variant and Set15.0 arm StopOnThreeBarTrendChangeTrigger.
		    InThreeBarUptrend = false;
			UpbarAhigh = 0;
			UpbarAlow = 0;
			
			UpbarBhigh = 0;
			UpbarBlow = 0;
			
			UpbarChigh = 0;
			UpbarClow = 0;
		    ThreeUpbarHigh = 0;
		    ThreeUpbarLow = 0;
			STEPSThreeBarUPTREND = 1;
			RemoveDrawObject("UpRangePaint");
			
			 Draw.TextFixed(this, "statustopright", "Set14.0: Bar Closed Below ThreeUpBarLow and Trend is Now DOWN ", TextPosition.TopRight);
			
			//***Set Bar-1 to DOWNTrend
		    STEPSThreeBarDOWNTREND = 1;
			//***
							
		    CancelOrder(Long1ordervar);
			// Pending orders referenced by Long1ordervar and Long2ordervar are cancelled on the
			// flip. An open long is left to the exit rules at the end of the method.
			CancelOrder(Long2ordervar);
			
			CurrentHighestBarCloseWhenFlat = 0;
			CurrentLowestBarCloseWhenFlat = 1000000;
			
			//--------T3BarRange Filter Adjustment
			CurrTakeTradeSHORTLocation = 1000000;
			CurrTakeTrade2NDSHORTLocation = 1000000;
			//--------T3BarRange Filter Adjustment End
			
			PendingLiveLong1Order = false;
			RemoveDrawObject("TestPullbackStrategycopy5 Horizontal Line_2");
			
			SkippingLong1Location = 0;
			SkippingLong1TargetLocation = 1000000;
			SkippingLong1StopLocation = 0;
			
			 Set1stPendingLongOrderCount = 0;
			//**************************************
			
			StopOnThreeBarTrendChangeTrigger = true;
		    }  
		    	
		     // Variant for HalfHourDivertRestrict set with HalfHourDivertLock clear. It does the
		     // same trend reset and order cancels. It clears the diverted Long1 markers and skip
		     // levels instead of the take-trade levels, and it leaves the trend-change exit
		     // unarmed.
		     if (InThreeBarUptrend == true && Closes[1][1] < ThreeUpbarLow && HalfHourDivertRestrict == true && HalfHourDivertLock == false)
		    {   
		    InThreeBarUptrend = false;
			UpbarAhigh = 0;
			UpbarAlow = 0;
			
			UpbarBhigh = 0;
			UpbarBlow = 0;
			
			UpbarChigh = 0;
			UpbarClow = 0;
		    ThreeUpbarHigh = 0;
		    ThreeUpbarLow = 0;
			STEPSThreeBarUPTREND = 1;
			RemoveDrawObject("UpRangePaint");
			
			 Draw.TextFixed(this, "statustopright", "Set14.1: Bar Closed Below ThreeUpBarLow and Trend is Now DOWN ", TextPosition.TopRight);
			
			//***Set Bar-1 to DOWNTrend
		    STEPSThreeBarDOWNTREND = 1;
			//***
							
		    CancelOrder(Long1ordervar);
			CancelOrder(Long2ordervar);
			
			CurrentHighestBarCloseWhenFlat = 0;
			CurrentLowestBarCloseWhenFlat = 1000000;
			
			Set1stPendingLongOrderCount = 0;
			PendingDivertedLong1Order = false;
			RemoveDrawObject("TestPullbackStrategycopy5 Horizontal Line_2");
			RemoveDrawObject("diversionLong1target");
			RemoveDrawObject("diversionLong1stop");
			RemoveDrawObject("diversionLong1hourlytrailstop");
			SkippingLong1Location = 0;
			SkippingLong1TargetLocation = 1000000;
			SkippingLong1StopLocation = 0;
			
			}  


		// Variant for HalfHourDivertLock set. It resets the take-trade levels but keeps the skip
		// levels and diversion drawings, and it leaves the trend-change exit unarmed.
		if (InThreeBarUptrend == true && Closes[1][1] < ThreeUpbarLow && HalfHourDivertLock == true)
		    {   
		    InThreeBarUptrend = false;
			UpbarAhigh = 0;
			UpbarAlow = 0;
			
			UpbarBhigh = 0;
			UpbarBlow = 0;
			
			UpbarChigh = 0;
			UpbarClow = 0;
		    ThreeUpbarHigh = 0;
		    ThreeUpbarLow = 0;
			STEPSThreeBarUPTREND = 1;
			RemoveDrawObject("UpRangePaint");
			
			 Draw.TextFixed(this, "statustopright", "Set14.2: Bar Closed Below ThreeUpBarLow and Trend is Now DOWN ", TextPosition.TopRight);
			
			//***Set Bar-1 to DOWNTrend
		    STEPSThreeBarDOWNTREND = 1;
			//***
							
		    CancelOrder(Long1ordervar);
			CancelOrder(Long2ordervar);
			
			CurrentHighestBarCloseWhenFlat = 0;
			CurrentLowestBarCloseWhenFlat = 1000000;
			
			//--------T3BarRange Filter Adjustment
			CurrTakeTradeSHORTLocation = 1000000;
			CurrTakeTrade2NDSHORTLocation = 1000000;
			//--------T3BarRange Filter Adjustment End
	
			PendingDivertedLong1Order = false;
			
			}  		    
		
			
			
			//***Go Long, Start new Trend!!
			
			
			
		if (InThreeBarUptrend == false && Closes[1][1] > ThreeDownbarHigh && HalfHourDivertRestrict == false)
		    {   
		    // Flip to up: the last completed series-1 close rose above ThreeDownbarHigh. The down
		    // fields go back to 1000000, so down step A takes the next bar as A and this test
		    // cannot fire again before a new top is set. The up detector restarts at step 1 with
		    // its fields still at 0 from the down flip, so its first A is the next completed bar.
		    InThreeBarUptrend = true;
			DownbarAhigh = 1000000;
			DownbarAlow = 1000000;
			
			DownbarBhigh = 1000000;
			DownbarBlow = 1000000;
			
			DownbarChigh = 1000000;
			DownbarClow = 1000000;
		    ThreeDownbarHigh = 1000000;
		    ThreeDownbarLow = 1000000;
			STEPSThreeBarDOWNTREND = 1;
			RemoveDrawObject("DownRangePaint");
			
			 Draw.TextFixed(this, "statustopright", "Set15.0: Bar Closed Above ThreeUpBarHigh and Trend is Now UP ", TextPosition.TopRight);
			
			//***Set Bar-1 to UPTrend
		    STEPSThreeBarUPTREND = 1;
			//*****************
			
							
			CancelOrder(Short1ordervar);
			CancelOrder(Short2ordervar);
			
			CurrentLowestBarCloseWhenFlat = 1000000;
			CurrentHighestBarCloseWhenFlat = 0;
			
			
		//--------T3BarRange Filter Adjustment
			CurrTakeTradeLONGLocation = 0;
			CurrTakeTrade2NDLONGLocation = 0;
			//--------T3BarRange Filter Adjustment End
			
			PendingLiveShort1Order = false;
			RemoveDrawObject("TestPullbackStrategycopy5 Horizontal Line_2");
			
			SkippingShort1Location = 1000000;
			SkippingShort1TargetLocation = 0;
			SkippingShort1StopLocation = 1000000;
			
			 Set1stPendingShortOrderCount = 0;
			//**************************************
	
			StopOnThreeBarTrendChangeTrigger = true;
			
		    }  
		    // Variant for HalfHourDivertRestrict set with HalfHourDivertLock clear. It clears the
		    // diverted Short1 markers and the short skip levels, not the take-trade levels, and it
		    // leaves the trend-change exit unarmed.
		    if (InThreeBarUptrend == false && Closes[1][1] > ThreeDownbarHigh && HalfHourDivertRestrict == true && HalfHourDivertLock == false)
		    {
		    InThreeBarUptrend = true;
			DownbarAhigh = 1000000;
			DownbarAlow = 1000000;
			
			DownbarBhigh = 1000000;
			DownbarBlow = 1000000;
			
			DownbarChigh = 1000000;
			DownbarClow = 1000000;
		    ThreeDownbarHigh = 1000000;
		    ThreeDownbarLow = 1000000;
			STEPSThreeBarDOWNTREND = 1;
			RemoveDrawObject("DownRangePaint");
			
			 Draw.TextFixed(this, "statustopright", "Set15.1: Bar Closed Above ThreeUpBarHigh and Trend is Now UP ", TextPosition.TopRight);
			
			//***Set Bar-1 to UPTrend
		    STEPSThreeBarUPTREND = 1;
			//*****************
			
							
			CancelOrder(Short1ordervar);
			CancelOrder(Short2ordervar);
			
			CurrentLowestBarCloseWhenFlat = 1000000;
			CurrentHighestBarCloseWhenFlat = 0;
			
			Set1stPendingShortOrderCount = 0;
			PendingDivertedShort1Order = false;
			RemoveDrawObject("TestPullbackStrategycopy5 Horizontal Line_2");
			RemoveDrawObject("diversionShort1target");
			RemoveDrawObject("diversionShort1stop");
			RemoveDrawObject("diversionShort1hourlytrailstop");
			SkippingShort1Location = 1000000;
			SkippingShort1TargetLocation = 0;
			SkippingShort1StopLocation = 1000000;
	
			}   
		     // Variant for HalfHourDivertLock set. It resets the long take-trade levels to 0,
		     // keeps the skip levels and drawings, and leaves the trend-change exit unarmed.
		     if (InThreeBarUptrend == false && Closes[1][1] > ThreeDownbarHigh && HalfHourDivertLock == true)
		    {   
		    InThreeBarUptrend = true;
			DownbarAhigh = 1000000;
			DownbarAlow = 1000000;
			
			DownbarBhigh = 1000000;
			DownbarBlow = 1000000;
			
			DownbarChigh = 1000000;
			DownbarClow = 1000000;
		    ThreeDownbarHigh = 1000000;
		    ThreeDownbarLow = 1000000;
			STEPSThreeBarDOWNTREND = 1;
			RemoveDrawObject("DownRangePaint");
			
			 Draw.TextFixed(this, "statustopright", "Set15.2: Bar Closed Above ThreeUpBarHigh and Trend is Now UP ", TextPosition.TopRight);
			
			//***Set Bar-1 to UPTrend
		    STEPSThreeBarUPTREND = 1;
			//*****************
			
							
			CancelOrder(Short1ordervar);
			CancelOrder(Short2ordervar);
			
			CurrentLowestBarCloseWhenFlat = 1000000;
			CurrentHighestBarCloseWhenFlat = 0;
			
	//--------T3BarRange Filter Adjustment
			CurrTakeTradeLONGLocation = 0;
			CurrTakeTrade2NDLONGLocation = 0;
			//--------T3BarRange Filter Adjustment End
				
			PendingDivertedShort1Order = false;
	
			}   
			
			
		//***Process STOP just in case adv bs has kicked bandwagon order to market in a trough or don't fill
		
		
		  if (ADDAdvancedBarStop == true && Position.MarketPosition == MarketPosition.Long && High[1] > Long1EntryLocationForSettingStop && 
			 Low[1] > Long1EntryLocationForSettingStop  && Close[1] > Open[1] && BarsSinceEntryExecution (0, "Long1", 0)> 0 && BarTrailTrade1StopCount == 0)
		    {
			 // The bar stop is armed once per position. After at least one bar since the Long1
			 // fill, a completed up-close bar whose low is above the entry close puts the stop one
			 // tick under that bar's low. Example: with an entry of 4000, a previous bar low of
			 // 4002.5 and a 0.25 tick, the stop is 4002.25. The count of 1 keeps later bars from
			 // moving it.
			 LONG1BarTrailStopLocation = Low[1] + -1 * TickSize;
			 
			 BarTrailTrade1StopCount = 1;
			 Draw.Text(this, "barstop pend", "AdvancedBarStopPending" , 0, High[0] + (16 * TickSize),Brushes.Red);
		   }
		  if (ADDAdvancedBarStop == true && Position.MarketPosition == MarketPosition.Short && Low[1] < Short1EntryLocationForSettingStop && 
			 High[1] < Short1EntryLocationForSettingStop && Close[1] < Open[1] && BarsSinceEntryExecution (0, "Short1", 0)> 0 && BarTrailTrade1StopCount == 0)
		    {
			 // Short mirror: a completed down-close bar lying wholly below the entry puts the stop
			 // one tick over its high.
			 SHORT1BarTrailStopLocation = High[1] + 1* TickSize;
			 
			 BarTrailTrade1StopCount = 1;
			 Draw.Text(this, "barstop pend", "AdvancedBarStopPending" , 0, Low[0] - (16 * TickSize),Brushes.Red);
		   }
		  
		   
		   // While armed, the forming bar's close or low reaching the stop sends ExitLong for
		   // Long1. The count and marker are cleared, so the exit is not repeated until the stop
		   // is armed again.
		   if (ADDAdvancedBarStop == true && Position.MarketPosition == MarketPosition.Long)
		    {
		     if (Close[0] <= LONG1BarTrailStopLocation  || Low[0] <= LONG1BarTrailStopLocation)
		     {
		     if (BarTrailTrade1StopCount == 1)
		     {
		      ExitLong("Long1");	
		      BarTrailTrade1StopCount = 0;
			  RemoveDrawObject("barstop pend");
		     } 
			}
			}
		   
		   
		   
		   // Short mirror: the forming bar's close or high at or above the stop exits Short1.
		   if (ADDAdvancedBarStop == true && Position.MarketPosition == MarketPosition.Short)
		    {
		     if (Close[0] >= SHORT1BarTrailStopLocation  || High[0] >= SHORT1BarTrailStopLocation)
		     {
		     if (BarTrailTrade1StopCount == 1)
		     {
		      ExitShort("Short1");		    
		      BarTrailTrade1StopCount = 0;
			  RemoveDrawObject("barstop pend");
		     }
		     }
		     } 
		   
		    
		   
		   
		 
		    
		    // When flat, the trail state is reset once using the 0 / 1000000 sentinels. The toggle
		    // then re-arms the reset for the next time the position goes flat. An entry placed
		    // earlier in this call keeps the entry location that it has just recorded.
		    if (EnsureTrailingResetWhenFlat == 0 && Position.MarketPosition == MarketPosition.Flat)
		    {
			  EnsureTrailingResetWhenFlat = 1;
		      BarTrailTrade1StopCount= 0;
		      BarTrailTrade2StopCount = 0;
		      if (EntryLocationForSettingStopBar != CurrentBar)
		      Short1EntryLocationForSettingStop = 1000000;
		      SHORT1BarTrailStopLocation = 1000000;
		      if (EntryLocationForSettingStopBar != CurrentBar)
		      Long1EntryLocationForSettingStop = 0;
		      LONG1BarTrailStopLocation = 0;
			  RemoveDrawObject("barstop pend");
		    }  
		    if (EnsureTrailingResetWhenFlat == 1 && Position.MarketPosition != MarketPosition.Flat)
		    {
			  EnsureTrailingResetWhenFlat = 0;
		    }  
		   
		   
		    
		   
		   //***Meassures distance to break even position for trade 1 long in long1entrylocationforstop field
		   
		   if (Trade1BREAKEVEN > 0 && Position.MarketPosition == MarketPosition.Long && Close[0] >= (Long1EntryLocationForSettingStop + Trade1BREAKEVEN * TickSize) && BreakEvenActivate == false)
		    {
		       // Break-even arming for longs: once the close is Trade1BREAKEVEN ticks above the
		       // entry close, the flag is set. With the default 14, a 0.25 tick and an entry of
		       // 4000, it arms at a close of 4003.5 or higher. A setting of 0 turns the whole rule
		       // off. BreakEvenActivate is shared by both directions.
		       BreakEvenActivate = true;
			   Draw.Text(this, "breake pend", "BreakEvenStopPending" , 0, High[0] + (16 * TickSize),Brushes.Red);
		     }
		    
		    // Once armed, a close back at or under the entry close exits Long1 at market. This is
		    // a separate order from the Trade1Stop stop loss set in Configure, which is not moved.
		    if (Trade1BREAKEVEN > 0 && Position.MarketPosition == MarketPosition.Long && BreakEvenActivate == true && Close[0] <= Long1EntryLocationForSettingStop)
		    {
		      ExitLong("Long1");	
		      BreakEvenActivate = false;
			  Draw.Text(this, CurrentBar.ToString()+"breake trigger", "Break Even Stop TRIGGERED!" , 0, High[0] + (23 * TickSize),Brushes.Red);
			   RemoveDrawObject("breake pend");
		     }
		    // Clears the flag once flat, so the next trade has to reach the distance again;
		    // because the flag is shared, this covers shorts too.
		    if (Trade1BREAKEVEN > 0 && Position.MarketPosition == MarketPosition.Flat && BreakEvenActivate == true)
		    {
		      BreakEvenActivate = false;
			   RemoveDrawObject("breake pend");
		     }
		   
		   
		   
		   // Short mirror: armed at a close Trade1BREAKEVEN ticks under the entry; with 14 ticks
		   // of 0.25 and an entry of 4000, at 3996.5 or lower.
		   if (Trade1BREAKEVEN > 0 && Position.MarketPosition == MarketPosition.Short && Close[0] <= (Short1EntryLocationForSettingStop - Trade1BREAKEVEN * TickSize) && BreakEvenActivate == false)
		    {
		       BreakEvenActivate = true;
			   Draw.Text(this, "breake pend", "BreakEvenStopPending" , 0, Low[0] - (16 * TickSize),Brushes.Red);
		     } 
		     
		     // An armed short exits when the close returns to or above the entry close.
		     if (Trade1BREAKEVEN > 0 && Position.MarketPosition == MarketPosition.Short && BreakEvenActivate == true && Close[0] >= Short1EntryLocationForSettingStop)
		    {
		      ExitShort("Short1");	
		      BreakEvenActivate = false;
			  Draw.Text(this, CurrentBar.ToString()+"breake trigger", "Break Even Stop TRIGGERED!" , 0, Low[0] - (23 * TickSize),Brushes.Red);
			   RemoveDrawObject("breake pend");
		     }
		  
		  
		   
		   
		   //***StopOnThreeBarTrendChange
		   //***Stop on trend change for LONG
		   if (InThreeBarUptrend == true && StopOnThreeBarTrendChangeTrigger == true && StopOnThreeBarTrendChanges == true &&
		    Position.MarketPosition == MarketPosition.Short)
		    {
		      // With StopOnThreeBarTrendChanges on, a short still open when the series-1 trend
		      // turns up is closed on the same tick as the Set15.0 flip, which runs earlier in
		      // this method. The trigger is consumed here. If no short is open then, it stays set
		      // and acts on the first later tick with a short open while the trend is still up.
		      ExitShort("Short1");
			   StopOnThreeBarTrendChangeTrigger = false;
			   Draw.Text(this, CurrentBar.ToString()+"stoponthreebartrendchange trigger", "StopOnThreeBarTrendChange TRIGGERED!" , 0, Low[0] - (40 * TickSize),Brushes.Red);
		    }  
		    
		    //***Stop on trend change for SHORT
		    if (InThreeBarUptrend == false && StopOnThreeBarTrendChangeTrigger == true && StopOnThreeBarTrendChanges == true &&
		    Position.MarketPosition == MarketPosition.Long)
		    {
		      // Down mirror: a long still open after the series-1 trend turns down is closed, and
		      // the trigger is consumed.
		      ExitLong("Long1"); 
			    StopOnThreeBarTrendChangeTrigger = false;
			   Draw.Text(this, CurrentBar.ToString()+"stoponthreebartrendchange trigger", "StopOnThreeBarTrendChange TRIGGERED!" , 0, High[0] + (40 * TickSize),Brushes.Red);
		    }  
		   
		   
		   //**************************************************************
			 //************ Go long in SECOND Bar Three Bar Up Trend!***************			
			 //**************************************************************
			
		
		
		if (SecondInThreeBarUptrendToStart == true && SecondSTEPSThreeBarUPTREND == 0)
		  {
		    // The second detector repeats the first on series 2 with its own Second fields and the
		    // same steps: A on a new extreme of the last completed bar, B from 2..23 back, C from
		    // 3..24 back, with the same fallbacks. It only feeds the entry filters through
		    // SecondInThreeBarUptrend, SecondThreeUpbarHigh and SecondThreeDownbarLow. Its flips
		    // cancel no orders.
		    SecondInThreeBarUptrend = true;
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		

		// As on series 1, the highest completed series-2 high since the trend began is A and sets
		// SecondThreeUpbarHigh, the value the long inside test compares with the series-1 top.
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND > 0 && Highs[2][1] > SecondUpbarAhigh)
		  {
		    SecondUpbarAhigh = Highs[2][1];
		    SecondUpbarAlow = Lows[2][1];
			SecondThreeUpbarHigh = Highs[2][1];
		    SecondSTEPSThreeBarUPTREND = 2;
		   }


		// Series-2 step B: the nearest bar 2..23 back with a low under A's low wins, by the same
		// ascending order as on series 1.
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][2] < SecondUpbarAlow  && CurrentBars[2] >1)
		  {
		    SecondUpbarBlow = Lows[2][2];
			SecondUpbarBhigh = Highs[2][2];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][3] < SecondUpbarAlow  && CurrentBars[2] >2)
		  {
		    SecondUpbarBlow = Lows[2][3];
			SecondUpbarBhigh = Highs[2][3];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][4] < SecondUpbarAlow  && CurrentBars[2] >3)
		  {
		    SecondUpbarBlow = Lows[2][4];
			SecondUpbarBhigh = Highs[2][4];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][5] < SecondUpbarAlow  && CurrentBars[2] >4)
		  {
		    SecondUpbarBlow = Lows[2][5];
			SecondUpbarBhigh = Highs[2][5];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][6] < SecondUpbarAlow  && CurrentBars[2] >5)
		  {
		    SecondUpbarBlow = Lows[2][6];
			SecondUpbarBhigh = Highs[2][6];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][7] < SecondUpbarAlow  && CurrentBars[2] >6)
		  {
		    SecondUpbarBlow = Lows[2][7];
			SecondUpbarBhigh = Highs[2][7];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][8] < SecondUpbarAlow  && CurrentBars[2] >7)
		  {
		    SecondUpbarBlow = Lows[2][8];
			SecondUpbarBhigh = Highs[2][8];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][9] < SecondUpbarAlow  && CurrentBars[2] >8)
		  {
		    SecondUpbarBlow = Lows[2][9];
			SecondUpbarBhigh = Highs[2][9];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][10] < SecondUpbarAlow  && CurrentBars[2] >9)
		  {
		    SecondUpbarBlow = Lows[2][10];
			SecondUpbarBhigh = Highs[2][10];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][11] < SecondUpbarAlow  && CurrentBars[2] >10)
		  {
		    SecondUpbarBlow = Lows[2][11];
			SecondUpbarBhigh = Highs[2][11];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][12] < SecondUpbarAlow  && CurrentBars[2] >11)
		  {
		    SecondUpbarBlow = Lows[2][12];
			SecondUpbarBhigh = Highs[2][12];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][13] < SecondUpbarAlow  && CurrentBars[2] >12)
		  {
		    SecondUpbarBlow = Lows[2][13];
			SecondUpbarBhigh = Highs[2][13];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][14] < SecondUpbarAlow  && CurrentBars[2] >13)
		  {
		    SecondUpbarBlow = Lows[2][14];
			SecondUpbarBhigh = Highs[2][14];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][15] < SecondUpbarAlow  && CurrentBars[2] >14)
		  {
		    SecondUpbarBlow = Lows[2][15];
			SecondUpbarBhigh = Highs[2][15];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][16] < SecondUpbarAlow  && CurrentBars[2] >15)
		  {
		    SecondUpbarBlow = Lows[2][16];
			SecondUpbarBhigh = Highs[2][16];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][17] < SecondUpbarAlow  && CurrentBars[2] >16)
		  {
		    SecondUpbarBlow = Lows[2][17];
			SecondUpbarBhigh = Highs[2][17];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][18] < SecondUpbarAlow  && CurrentBars[2] >17)
		  {
		    SecondUpbarBlow = Lows[2][18];
			SecondUpbarBhigh = Highs[2][18];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][19] < SecondUpbarAlow  && CurrentBars[2] >18)
		  {
		    SecondUpbarBlow = Lows[2][19];
			SecondUpbarBhigh = Highs[2][19];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][20] < SecondUpbarAlow  && CurrentBars[2] >19)
		  {
		    SecondUpbarBlow = Lows[2][20];
			SecondUpbarBhigh = Highs[2][20];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][21] < SecondUpbarAlow  && CurrentBars[2] >20)
		  {
		    SecondUpbarBlow = Lows[2][21];
			SecondUpbarBhigh = Highs[2][21];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][22] < SecondUpbarAlow  && CurrentBars[2] >21)
		  {
		    SecondUpbarBlow = Lows[2][22];
			SecondUpbarBhigh = Highs[2][22];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][23] < SecondUpbarAlow  && CurrentBars[2] >22)
		  {
		    SecondUpbarBlow = Lows[2][23];
			SecondUpbarBhigh = Highs[2][23];
		    
		    SecondSTEPSThreeBarUPTREND = 3;
		   }
		
		// Series-2 B fallback. The unique1 tag is also used by the series-1 fallback text, so
		// whichever fires later replaces the other's label.
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 2 && Lows[2][23] >= SecondUpbarAlow  && CurrentBars[2] >22 && Closes[2][1] >= SecondThreeUpbarLow)
		  {
			SecondThreeUpbarLow = SecondUpbarAlow;
			
			Draw.Text(this, "unique1", "Lookback was limited to 23 bars and no bar had a low lower than the last A bar!", 1, Lows[2][1]);	
         Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.DarkViolet, Brushes.Aquamarine, 15);				
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		
		
		//***Bar C assignments***
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][3] < SecondUpbarBlow  && CurrentBars[2] >2)
		  {
		    // Series-2 step C sets SecondThreeUpbarLow, and its Azure fill tells it apart from the
		    // series-1 shading. As on series 1, the fallback after the scan makes sure step 3 ends
		    // within the call.
		    SecondUpbarClow = Lows[2][3];
			SecondUpbarChigh = Highs[2][3];
		    SecondThreeUpbarLow = Lows[2][3];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][4] < SecondUpbarBlow  && CurrentBars[2] >3)
		  {
		    SecondUpbarClow = Lows[2][4];
			SecondUpbarChigh = Highs[2][4];
		    SecondThreeUpbarLow = Lows[2][4];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][5] < SecondUpbarBlow  && CurrentBars[2] >4)
		  {
		    SecondUpbarClow = Lows[2][5];
			SecondUpbarChigh = Highs[2][5];
		    SecondThreeUpbarLow = Lows[2][5];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][6] < SecondUpbarBlow  && CurrentBars[2] >5)
		  {
		    SecondUpbarClow = Lows[2][6];
			SecondUpbarChigh = Highs[2][6];
		    SecondThreeUpbarLow = Lows[2][6];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][7] < SecondUpbarBlow  && CurrentBars[2] >6)
		  {
		    SecondUpbarClow = Lows[2][7];
			SecondUpbarChigh = Highs[2][7];
		    SecondThreeUpbarLow = Lows[2][7];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][8] < SecondUpbarBlow  && CurrentBars[2] >7)
		  {
		    SecondUpbarClow = Lows[2][8];
			SecondUpbarChigh = Highs[2][8];
		    SecondThreeUpbarLow = Lows[2][8];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][9] < SecondUpbarBlow  && CurrentBars[2] >8)
		  {
		    SecondUpbarClow = Lows[2][9];
			SecondUpbarChigh = Highs[2][9];
		    SecondThreeUpbarLow = Lows[2][9];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][10] < SecondUpbarBlow  && CurrentBars[2] >9)
		  {
		    SecondUpbarClow = Lows[2][10];
			SecondUpbarChigh = Highs[2][10];
		    SecondThreeUpbarLow = Lows[2][10];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][11] < SecondUpbarBlow  && CurrentBars[2] >10)
		  {
		    SecondUpbarClow = Lows[2][11];
			SecondUpbarChigh = Highs[2][11];
		    SecondThreeUpbarLow = Lows[2][11];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][12] < SecondUpbarBlow  && CurrentBars[2] >11)
		  {
		    SecondUpbarClow = Lows[2][12];
			SecondUpbarChigh = Highs[2][12];
		    SecondThreeUpbarLow = Lows[2][12];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][13] < SecondUpbarBlow  && CurrentBars[2] >12)
		  {
		    SecondUpbarClow = Lows[2][13];
			SecondUpbarChigh = Highs[2][13];
		    SecondThreeUpbarLow = Lows[2][13];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][14] < SecondUpbarBlow  && CurrentBars[2] >13)
		  {
		    SecondUpbarClow = Lows[2][14];
			SecondUpbarChigh = Highs[2][14];
		    SecondThreeUpbarLow = Lows[2][14];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][15] < SecondUpbarBlow  && CurrentBars[2] >14)
		  {
		    SecondUpbarClow = Lows[2][15];
			SecondUpbarChigh = Highs[2][15];
		    SecondThreeUpbarLow = Lows[2][15];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][16] < SecondUpbarBlow  && CurrentBars[2] >15)
		  {
		    SecondUpbarClow = Lows[2][16];
			SecondUpbarChigh = Highs[2][16];
		    SecondThreeUpbarLow = Lows[2][16];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][17] < SecondUpbarBlow  && CurrentBars[2] >16)
		  {
		    SecondUpbarClow = Lows[2][17];
			SecondUpbarChigh = Highs[2][17];
		    SecondThreeUpbarLow = Lows[2][17];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][18] < SecondUpbarBlow  && CurrentBars[2] >17)
		  {
		    SecondUpbarClow = Lows[2][18];
			SecondUpbarChigh = Highs[2][18];
		    SecondThreeUpbarLow = Lows[2][18];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][19] < SecondUpbarBlow  && CurrentBars[2] >18)
		  {
		    SecondUpbarClow = Lows[2][19];
			SecondUpbarChigh = Highs[2][19];
		    SecondThreeUpbarLow = Lows[2][19];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][20] < SecondUpbarBlow  && CurrentBars[2] >19)
		  {
		    SecondUpbarClow = Lows[2][20];
			SecondUpbarChigh = Highs[2][20];
		    SecondThreeUpbarLow = Lows[2][20];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][21] < SecondUpbarBlow  && CurrentBars[2] >20)
		  {
		    SecondUpbarClow = Lows[2][21];
			SecondUpbarChigh = Highs[2][21];
		    SecondThreeUpbarLow = Lows[2][21];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][22] < SecondUpbarBlow  && CurrentBars[2] >21)
		  {
		    SecondUpbarClow = Lows[2][22];
			SecondUpbarChigh = Highs[2][22];
		    SecondThreeUpbarLow = Lows[2][22];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][23] < SecondUpbarBlow  && CurrentBars[2] >22)
		  {
		    SecondUpbarClow = Lows[2][23];
			SecondUpbarChigh = Highs[2][23];
		    SecondThreeUpbarLow = Lows[2][23];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][24] < SecondUpbarBlow  && CurrentBars[2] >23)
		  {
		    SecondUpbarClow = Lows[2][24];
			SecondUpbarChigh = Highs[2][24];
		    SecondThreeUpbarLow = Lows[2][24];
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
		    SecondSTEPSThreeBarUPTREND = 1;
		   }	
		   
		   
		if (SecondInThreeBarUptrend == true && SecondSTEPSThreeBarUPTREND == 3 && Lows[2][24] >= SecondUpbarBlow  && CurrentBars[2] >23)
		  {
			SecondThreeUpbarLow = SecondUpbarBlow;
			
			Draw.RegionHighlightY(this,"SecondUpRangePaint", false, SecondThreeUpbarLow, SecondThreeUpbarHigh, Brushes.Azure, Brushes.Aquamarine, 15);
			Draw.Text(this, "unique2", "Lookback was limited to 24 bars and no bar had a low lower than the last B bar! Setting SecondThreeUpbarLow to SecondUpbarBlow!!", 1, Lows[2][1]);			    
			SecondSTEPSThreeBarUPTREND = 1;
		   }
			//End of Setting Bar C
		 
		 //**************************************************************
		 // END
		 //***************** Go SHORT in Three Bar DOWN Trend!***************
		 //**************************************************************		
		  
		  
		
		if (SecondInThreeBarUptrendToStart == false && SecondSTEPSThreeBarDOWNTREND == 0)
		   {
		    // Series-2 down start, taken only when SecondInThreeBarUptrendToStart is false.
		    SecondInThreeBarUptrend = false;
		    SecondSTEPSThreeBarDOWNTREND = 1;
		  }
		
		
		// Series-2 down step A: a lower low of the last completed series-2 bar becomes A and sets
		// SecondThreeDownbarLow, the level the short inside test compares with the series-1
		// bottom.
		if (SecondInThreeBarUptrend == false && Lows[2][1] < SecondDownbarAlow && SecondSTEPSThreeBarDOWNTREND > 0)
		  {
		    SecondDownbarAhigh = Highs[2][1];
		    SecondDownbarAlow = Lows[2][1];
		    SecondThreeDownbarLow = Lows[2][1];
		    SecondSTEPSThreeBarDOWNTREND = 2;
		   }


		// Series-2 down step B: the nearest bar 2..23 back with a high above A's high wins.
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][2] > SecondDownbarAhigh  && CurrentBars[2] >1)
		  {
		    SecondDownbarBlow = Lows[2][2];
			SecondDownbarBhigh = Highs[2][2];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][3] > SecondDownbarAhigh  && CurrentBars[2] >2)
		  {
		    SecondDownbarBlow = Lows[2][3];
			SecondDownbarBhigh = Highs[2][3];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][4] > SecondDownbarAhigh  && CurrentBars[2] >3)
		  {
		    SecondDownbarBlow = Lows[2][4];
			SecondDownbarBhigh = Highs[2][4];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][5] > SecondDownbarAhigh  && CurrentBars[2] >4)
		  {
		    SecondDownbarBlow = Lows[2][5];
			SecondDownbarBhigh = Highs[2][5];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][6] > SecondDownbarAhigh  && CurrentBars[2] >5)
		  {
		    SecondDownbarBlow = Lows[2][6];
			SecondDownbarBhigh = Highs[2][6];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][7] > SecondDownbarAhigh  && CurrentBars[2] >6)
		  {
		    SecondDownbarBlow = Lows[2][7];
			SecondDownbarBhigh = Highs[2][7];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][8] > SecondDownbarAhigh  && CurrentBars[2] >7)
		  {
		    SecondDownbarBlow = Lows[2][8];
			SecondDownbarBhigh = Highs[2][8];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][9] > SecondDownbarAhigh  && CurrentBars[2] >8)
		  {
		    SecondDownbarBlow = Lows[2][9];
			SecondDownbarBhigh = Highs[2][9];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][10] > SecondDownbarAhigh  && CurrentBars[2] >9)
		  {
		    SecondDownbarBlow = Lows[2][10];
			SecondDownbarBhigh = Highs[2][10];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][11] > SecondDownbarAhigh  && CurrentBars[2] >10)
		  {
		    SecondDownbarBlow = Lows[2][11];
			SecondDownbarBhigh = Highs[2][11];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][12] > SecondDownbarAhigh  && CurrentBars[2] >11)
		  {
		    SecondDownbarBlow = Lows[2][12];
			SecondDownbarBhigh = Highs[2][12];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][13] > SecondDownbarAhigh  && CurrentBars[2] >12)
		  {
		    SecondDownbarBlow = Lows[2][13];
			SecondDownbarBhigh = Highs[2][13];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][14] > SecondDownbarAhigh  && CurrentBars[2] >13)
		  {
		    SecondDownbarBlow = Lows[2][14];
			SecondDownbarBhigh = Highs[2][14];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][15] > SecondDownbarAhigh  && CurrentBars[2] >14)
		  {
		    SecondDownbarBlow = Lows[2][15];
			SecondDownbarBhigh = Highs[2][15];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][16] > SecondDownbarAhigh  && CurrentBars[2] >15)
		  {
		    SecondDownbarBlow = Lows[2][16];
			SecondDownbarBhigh = Highs[2][16];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][17] > SecondDownbarAhigh  && CurrentBars[2] >16)
		  {
		    SecondDownbarBlow = Lows[2][17];
			SecondDownbarBhigh = Highs[2][17];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][18] > SecondDownbarAhigh  && CurrentBars[2] >17)
		  {
		    SecondDownbarBlow = Lows[2][18];
			SecondDownbarBhigh = Highs[2][18];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][19] > SecondDownbarAhigh  && CurrentBars[2] >18)
		  {
		    SecondDownbarBlow = Lows[2][19];
			SecondDownbarBhigh = Highs[2][19];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][20] > SecondDownbarAhigh  && CurrentBars[2] >19)
		  {
		    SecondDownbarBlow = Lows[2][20];
			SecondDownbarBhigh = Highs[2][20];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][21] > SecondDownbarAhigh  && CurrentBars[2] >20)
		  {
		    SecondDownbarBlow = Lows[2][21];
			SecondDownbarBhigh = Highs[2][21];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][22] > SecondDownbarAhigh  && CurrentBars[2] >21)
		  {
		    SecondDownbarBlow = Lows[2][22];
			SecondDownbarBhigh = Highs[2][22];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][23] > SecondDownbarAhigh  && CurrentBars[2] >22)
		  {
		    SecondDownbarBlow = Lows[2][23];
			SecondDownbarBhigh = Highs[2][23];
		    
		    SecondSTEPSThreeBarDOWNTREND = 3;
		   }
		
		// Series-2 down B fallback. The unique3 tag is shared with the series-1 label.
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 2 && Highs[2][23] <= SecondDownbarAhigh  && CurrentBars[2] >22 && Closes[2][1] <= SecondThreeDownbarHigh)
		  {
			SecondThreeDownbarHigh = SecondDownbarAhigh;
			
			Draw.Text(this, "unique3", "Lookback was limited to 23 bars and no bar had a high higher than the last A bar!", 1, Highs[2][1]);	
         Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.DarkViolet, Brushes.LightCoral, 15);		     
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		
		
		//***Bar C assignments***
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][3] > SecondDownbarBhigh  && CurrentBars[2] >2)
		  {
		    // Series-2 down step C sets SecondThreeDownbarHigh, the level a series-2 close must
		    // exceed to flip this detector up.
		    SecondDownbarClow = Lows[2][3];
			SecondDownbarChigh = Highs[2][3];
		    SecondThreeDownbarHigh = Highs[2][3];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);  
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][4] > SecondDownbarBhigh  && CurrentBars[2] >3)
		  {
		    SecondDownbarClow = Lows[2][4];
			SecondDownbarChigh = Highs[2][4];
		    SecondThreeDownbarHigh = Highs[2][4]; 	
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);   
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][5] > SecondDownbarBhigh  && CurrentBars[2] >4)
		  {
		    SecondDownbarClow = Lows[2][5];
			SecondDownbarChigh = Highs[2][5];
		    SecondThreeDownbarHigh = Highs[2][5];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15); 
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][6] > SecondDownbarBhigh  && CurrentBars[2] >5)
		  {
		    SecondDownbarClow = Lows[2][6];
			SecondDownbarChigh = Highs[2][6];
		    SecondThreeDownbarHigh = Highs[2][6]; 
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);  
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][7] > SecondDownbarBhigh  && CurrentBars[2] >6)
		  {
		    SecondDownbarClow = Lows[2][7];
			SecondDownbarChigh = Highs[2][7];
		    SecondThreeDownbarHigh = Highs[2][7];   
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][8] > SecondDownbarBhigh  && CurrentBars[2] >7)
		  {
		    SecondDownbarClow = Lows[2][8];
			SecondDownbarChigh = Highs[2][8];
		    SecondThreeDownbarHigh = Highs[2][8];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][9] > SecondDownbarBhigh  && CurrentBars[2] >8)
		  {
		    SecondDownbarClow = Lows[2][9];
			SecondDownbarChigh = Highs[2][9];
		    SecondThreeDownbarHigh = Highs[2][9];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][10] > SecondDownbarBhigh  && CurrentBars[2] >9)
		  {
		    SecondDownbarClow = Lows[2][10];
			SecondDownbarChigh = Highs[2][10];
		    SecondThreeDownbarHigh = Highs[2][10];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][11] > SecondDownbarBhigh  && CurrentBars[2] >10)
		  {
		    SecondDownbarClow = Lows[2][11];
			SecondDownbarChigh = Highs[2][11];
		    SecondThreeDownbarHigh = Highs[2][11]; 
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15); 
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][12] > SecondDownbarBhigh  && CurrentBars[2] >11)
		  {
		    SecondDownbarClow = Lows[2][12];
			SecondDownbarChigh = Highs[2][12];
		    SecondThreeDownbarHigh = Highs[2][12];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][13] > SecondDownbarBhigh  && CurrentBars[2] >12)
		  {
		    SecondDownbarClow = Lows[2][13];
			SecondDownbarChigh = Highs[2][13];
		    SecondThreeDownbarHigh = Highs[2][13];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][14] > SecondDownbarBhigh  && CurrentBars[2] >13)
		  {
		    SecondDownbarClow = Lows[2][14];
			SecondDownbarChigh = Highs[2][14];
		    SecondThreeDownbarHigh = Highs[2][14];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][15] > SecondDownbarBhigh  && CurrentBars[2] >14)
		  {
		    SecondDownbarClow = Lows[2][15];
			SecondDownbarChigh = Highs[2][15];
		    SecondThreeDownbarHigh = Highs[2][15];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][16] > SecondDownbarBhigh  && CurrentBars[2] >15)
		  {
		    SecondDownbarClow = Lows[2][16];
			SecondDownbarChigh = Highs[2][16];
		    SecondThreeDownbarHigh = Highs[2][16];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][17] > SecondDownbarBhigh  && CurrentBars[2] >16)
		  {
		    SecondDownbarClow = Lows[2][17];
			SecondDownbarChigh = Highs[2][17];
		    SecondThreeDownbarHigh = Highs[2][17];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][18] > SecondDownbarBhigh  && CurrentBars[2] >17)
		  {
		    SecondDownbarClow = Lows[2][18];
			SecondDownbarChigh = Highs[2][18];
		    SecondThreeDownbarHigh = Highs[2][18];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][19] > SecondDownbarBhigh  && CurrentBars[2] >18)
		  {
		    SecondDownbarClow = Lows[2][19];
			SecondDownbarChigh = Highs[2][19];
		    SecondThreeDownbarHigh = Highs[2][19];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][20] > SecondDownbarBhigh  && CurrentBars[2] >19)
		  {
		    SecondDownbarClow = Lows[2][20];
			SecondDownbarChigh = Highs[2][20];
		    SecondThreeDownbarHigh = Highs[2][20];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][21] > SecondDownbarBhigh  && CurrentBars[2] >20)
		  {
		    SecondDownbarClow = Lows[2][21];
			SecondDownbarChigh = Highs[2][21];
		    SecondThreeDownbarHigh = Highs[2][21];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][22] > SecondDownbarBhigh  && CurrentBars[2] >21)
		  {
		    SecondDownbarClow = Lows[2][22];
			SecondDownbarChigh = Highs[2][22];
		    SecondThreeDownbarHigh = Highs[2][22];  
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][23] > SecondDownbarBhigh  && CurrentBars[2] >22)
		  {
		    SecondDownbarClow = Lows[2][23];
			SecondDownbarChigh = Highs[2][23];
		    SecondThreeDownbarHigh = Highs[2][23]; 
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15); 
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }
		
		if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][24] > SecondDownbarBhigh  && CurrentBars[2] >23)
		  {
		    SecondDownbarClow = Lows[2][24];
			SecondDownbarChigh = Highs[2][24];
		    SecondThreeDownbarHigh = Highs[2][24]; 
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15); 
		    SecondSTEPSThreeBarDOWNTREND = 1;
		   }	


		 // No higher high in 3..24 bars back, so the series-2 top becomes B's high and the step
		 // returns to 1.
		 if (SecondInThreeBarUptrend == false && SecondSTEPSThreeBarDOWNTREND == 3 && Highs[2][24] <= SecondDownbarBhigh  && CurrentBars[2] >23)
		  {
			SecondThreeDownbarHigh = SecondDownbarBhigh;
			
			Draw.RegionHighlightY(this,"SecondDownRangePaint", false, SecondThreeDownbarLow, SecondThreeDownbarHigh, Brushes.Azure, Brushes.LightCoral, 15);
			Draw.Text(this, "unique4", "Lookback was limited to 24 bars and no bar had a high higher than the last B bar! Setting SecondThreeDownbarHigh to SecondDownbarBhigh!!", 1, Lows[2][1]);			    
			SecondSTEPSThreeBarDOWNTREND = 1;
		   }

		
		//END!!!!	
		
		
			//**********Process  Going Long in Second Three Bar Uptrend, End Trend!!**********			
			if (SecondInThreeBarUptrend == true && Closes[2][1] < SecondThreeUpbarLow && HalfHourDivertRestrict == false)
		    {  
		    // Series-2 flip to down. In this method neither series-2 flip runs while
		    // HalfHourDivertRestrict is set. Its status goes to the top-left text, separate from
		    // the series-1 status in the top right.
		    SecondInThreeBarUptrend = false;
			SecondUpbarAhigh = 0;
			SecondUpbarAlow = 0;
			
			SecondUpbarBhigh = 0;
			SecondUpbarBlow = 0;
			
			SecondUpbarChigh = 0;
			SecondUpbarClow = 0;
		    SecondThreeUpbarHigh = 0;
		    SecondThreeUpbarLow = 0;
			SecondSTEPSThreeBarUPTREND = 1;
			RemoveDrawObject("SecondUpRangePaint");
			
			 Draw.TextFixed(this, "statustopleft", "Set14.0: Bar Closed Below SecondThreeUpbarLow and Trend is Now DOWN ", TextPosition.TopLeft);
			
			//***Set Bar-1 to DOWNTrend
		    SecondSTEPSThreeBarDOWNTREND = 1;
			}  
		    	
		    
			
			//***Go Long, Start new Trend!!			
			
		if (SecondInThreeBarUptrend == false && Closes[2][1] > SecondThreeDownbarHigh && HalfHourDivertRestrict == false)
		    {   
		    // Series-2 flip to up: the down fields go back to 1000000 and the up detector restarts
		    // at step 1. No orders are cancelled and no exit is armed.
		    SecondInThreeBarUptrend = true;
			SecondDownbarAhigh = 1000000;
			SecondDownbarAlow = 1000000;
			
			SecondDownbarBhigh = 1000000;
			SecondDownbarBlow = 1000000;
			
			SecondDownbarChigh = 1000000;
			SecondDownbarClow = 1000000;
		    SecondThreeDownbarHigh = 1000000;
		    SecondThreeDownbarLow = 1000000;
			SecondSTEPSThreeBarDOWNTREND = 1;
			RemoveDrawObject("SecondDownRangePaint");
			
			 Draw.TextFixed(this, "statustopleft", "Set15.0: Bar Closed Above SecondThreeUpbarHigh and Trend is Now UP ", TextPosition.TopLeft);
			
			//***Set Bar-1 to UPTrend
		    SecondSTEPSThreeBarUPTREND = 1;
			}  
		  
		  // Time exit for longs only: Long1 is closed once the primary bars since its entry reach
		  // StopAfterNumberOfDays times 276. A setting of 2 gives 552 bars, and the default 0
		  // turns it off.
		  if (StopAfterNumberOfDays > 0 && 
			 Position.MarketPosition == MarketPosition.Long && BarsSinceEntryExecution (0, "Long1", 0) >= StopAfterNumberOfDays * 276)
		       {
			      ExitLong("Long1");	
		          
		     } 
		    
		   // With StopOnInvalidation, a long is closed once the long range rounds to 0 ticks,
		   // which the invalidation reset above produces by setting both points to one close; the
		   // exit lands on that same tick. Convert.ToInt32 rounds to the nearest integer, halves
		   // to even, so a range of half a tick or less also counts.
		   if (StopOnInvalidation == true && Position.MarketPosition == MarketPosition.Long && 
		     Convert.ToInt32((HighPointLong - LowPointLong) / TickSize) == 0)
		        {
			      ExitLong("Long1");	
		          
		     } 
		    
		   // Short mirror on the short range.
		   if (StopOnInvalidation == true && Position.MarketPosition == MarketPosition.Short && 
		     Convert.ToInt32((HighPointShort - LowPointShort) / TickSize) == 0)
		        {
			      ExitShort("Short1");	
		        
		     } 
		 }
	}
}
