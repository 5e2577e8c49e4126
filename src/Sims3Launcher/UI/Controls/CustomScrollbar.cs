/*
 * A vertical scrollbar drawn entirely from images: up arrow, stretched track background, thumb and
 * down arrow. Position is held twice, as moValue in content units and as moThumbTop in pixels
 * below the up arrow, and each input path keeps both in step. Arrow clicks, the repeat timer and
 * track clicks step moValue by whole rows and derive the thumb from it, while wheel and drag move
 * the thumb in pixels and derive moValue back. The mouse handlers also swap arrow and thumb images
 * for hover and pressed looks and raise Scroll after these moves; setting Value only repositions
 * the thumb.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

using Sims3Launcher.Properties;

namespace Sims3Launcher.UI.Controls
{
	/// <summary>
	/// Links the control to ScrollbarControlDesigner, which limits the resize handles offered at
	/// design time.
	/// </summary>
	[Designer( typeof( ScrollbarControlDesigner ) )]
	public class CustomScrollbar : UserControl
	{
		/// <summary>
		/// Floor in pixels for the thumb; a thumb computed smaller is drawn at this height.
		/// </summary>
		private const int kThumbDefaultHeight = 56;
		/// <summary>
		/// Value units per row step: one arrow click or timer tick moves 67, and a track click
		/// moves 3 × 67 = 201.
		/// </summary>
		private const int kContentItemHeight = 67;

		protected Image moUpArrowImage;
		protected Image moDownArrowImage;
		protected Image moThumbArrowImage;
		protected Image moThumbMiddleImage;
		protected Image moBackgroundImage;

		/// <summary>
		/// Sets the thumb's share of the track (LargeChange/Maximum), and Maximum − LargeChange is
		/// the highest Value the arrows reach.
		/// </summary>
		protected int moLargeChange = 10;
		protected int moSmallChange = 1;
		protected int moMinimum = 0;  // Min value of range.
		protected int moMaximum = 100;  // Max value of range.
		protected int moValue = 0;  // The current value.
		private int mnClickPoint;  // The y offset inside the thumb when the mouse was pressed.
		/// <summary>
		/// Thumb offset in pixels from the bottom of the up arrow, between 0 and track height minus
		/// thumb height; painting and hit tests add the up-arrow height.
		/// </summary>
		protected int moThumbTop;
		protected bool moAutoSize;

		/* BOOLS */
		protected bool moMouseOnUpArrow;
		/// <summary>
		/// The timer reads the MouseOn flags to pick a direction. While an arrow is held, MouseMove
		/// and MouseLeave leave these flags alone, so holding keeps scrolling until MouseUp stops
		/// the timer.
		/// </summary>
		protected bool moMouseOnDownArrow;
		protected bool moMouseDownOnUpArrow;
		protected bool moMouseDownOnDownArrow;
		/// <summary>
		/// Set by MouseDown on the thumb; the next MouseMove turns it into a drag, and MouseUp
		/// clears both flags.
		/// </summary>
		private bool moThumbDown;  // Is thumb pressed?
		private bool moThumbDragging;  // Is thumb being dragged?

		/* Start Custom Events */
		private EventHandler moScrollHandler;  // Private event so custom event can be raised.
		/// <summary>
		/// Explicit add/remove store the delegate in moScrollHandler so the class can invoke it
		/// directly. It is raised by arrow and track steps, by the wheel and during a drag, but not
		/// by the Value setter.
		/// </summary>
		public event System.EventHandler Scroll  // Creates custom event named 'Scroll'.
		{
			add
			{
				moScrollHandler = ( System.EventHandler )System.Delegate.Combine(
					moScrollHandler, value );
			}
			remove
			{
				moScrollHandler = ( System.EventHandler )System.Delegate.Remove(
					moScrollHandler, value );
			}
		}

		/* END */

		private System.Timers.Timer moMousePressTimer = null;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Used by the constructor for MinimumSize. The cap at the track height runs before the
		/// floor, so a track shorter than 56 still gets a 56-pixel thumb.
		/// </summary>
		int GetThumbHeight()
		{
			int nTrackHeight = this.Height - (UpArrowImage.Height + DownArrowImage.Height);

			// Example: LargeChange 100, Maximum 1000, track 400 gives 40, which the floor below
			// raises to 56.
			float lfThumbHeight = (( float )LargeChange / ( float )Maximum) * nTrackHeight;
			int nThumbHeight = ( int )lfThumbHeight;
			if (nThumbHeight > nTrackHeight)
			{
				nThumbHeight = nTrackHeight;
				lfThumbHeight = nTrackHeight;
			}
			if (nThumbHeight < kThumbDefaultHeight)
			{
				nThumbHeight = kThumbDefaultHeight;
				lfThumbHeight = kThumbDefaultHeight;
			}

			return nThumbHeight;
		}


		public CustomScrollbar()
			: base()
		{
			InitializeComponent();

			// The thumb size depends on Height, so a resize needs a repaint. The other two styles
			// draw each frame in one buffered pass.
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.DoubleBuffer, true );

			// The images have to be set before the lines below, which read the arrow sizes.
			UpArrowImage = Resources.launcher_scrollbar_btn_up;
			DownArrowImage = Resources.launcher_scrollbar_btn_dwn;
			ThumbMiddleImage = Resources.launcher_scrollbar_thumb;
			ScrollbarBackgroundImage = Resources.launcher_scrollbar_bk;

			// The control is the SynchronizingObject, so Elapsed, the tick handler and the Scroll
			// event it raises run on the UI thread. At 125 ms an arrow held down repeats 8 times a
			// second.
			moMousePressTimer = new System.Timers.Timer();
			moMousePressTimer.SynchronizingObject = this;
			moMousePressTimer.Interval = 125;
			moMousePressTimer.Enabled = false;      // don't enable timer until mouse is down
			moMousePressTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.CustomScrollbar_TickElapsed);

			// The width follows the up-arrow image, and the images are stretched to that width
			// when painted.
			this.Width = UpArrowImage.Width;

			// Leaves room for both arrows plus a thumb; the thumb term is at least 56 and comes
			// from the Height the control has at this point.
			this.MinimumSize = new System.Drawing.Size(UpArrowImage.Width, UpArrowImage.Height + DownArrowImage.Height + GetThumbHeight());
		}


		/* START CUSTOM PROPERTIES */
		[Browsable(true), EditorBrowsable( EditorBrowsableState.Always )]
		[DefaultValue( false ), Category( "Behavior" ), Description( "LargeChange" )]
		public int LargeChange
		{
			get { return moLargeChange; }
			// These range setters store and repaint only, so moThumbTop is not recomputed. After
			// changing LargeChange, Minimum or Maximum, set Value again to move the thumb to
			// match.
			set
			{
				moLargeChange = value;
				this.Invalidate();
			}
		}

		[DefaultValue( false ), Category( "Behavior" ), Description( "SmallChange" )]
		[Browsable(true), EditorBrowsable( EditorBrowsableState.Always )]
		public int SmallChange
		{
			get { return moSmallChange; }
			set
			{
				moSmallChange = value;
				this.Invalidate();
			}
		}

		[DefaultValue( false ), Category( "Behavior" ), Description( "Minimum" )]
		[Browsable(true), EditorBrowsable( EditorBrowsableState.Always )]
		public int Minimum
		{
			get { return moMinimum; }
			set
			{
				moMinimum = value;
				this.Invalidate();
			}
		}

		[DefaultValue( false ), Category( "Behavior" ), Description( "Maximum" )]
		[Browsable(true), EditorBrowsable( EditorBrowsableState.Always )]
		public int Maximum
		{
			get { return moMaximum; }
			set
			{
				moMaximum = value;
				this.Invalidate();
			}
		}

		[DefaultValue( false ), Category( "Behavior" ), Description( "Value" )]
		[Browsable(true), EditorBrowsable( EditorBrowsableState.Always )]
		public int Value
		{
			get { return moValue; }
			set
			{
				// Value is not clamped and this setter raises no Scroll. The thumb top is
				// (Value − Minimum)/(Maximum − Minimum − LargeChange) of the free track, capped at 1.
				// Example: 450/900 × (360 − 56) = 152. If the divisor is 0, the thumb stays at the top.
				moValue = value;

				// Span is the track between the two arrow images.
				int nSpanHeight = this.Height - ( UpArrowImage.Height + DownArrowImage.Height );

				// Thumb height, from the same ratio, cap and floor as GetThumbHeight.
				int nThumbHeight = GetSpanHeight();

				int nNewThumbRange = nSpanHeight - nThumbHeight;
				// Maximum − LargeChange is the highest Value the arrows reach, so that end maps to
				// the thumb at the bottom.
				int nNewContentMax = Maximum - Minimum - LargeChange;
				float flatNewValuePercentage = 0f;
				if ( nNewContentMax != 0 )
				{
					flatNewValuePercentage = ( float )( moValue - Minimum ) / ( float )nNewContentMax;
					// Only the upper end is capped; a Value below Minimum gives a negative
					// percentage and so a negative thumb top.
					if ( flatNewValuePercentage >= 1f )
					{
						flatNewValuePercentage = 1f;
					}
				}

				float flatNewThumbTop = flatNewValuePercentage * nNewThumbRange;
				moThumbTop = ( int )flatNewThumbTop;
				this.Invalidate();
			}
		}

		[DefaultValue( false ), Category( "Skin" ), Description( "Up Arrow Graphic" )]
		[Browsable(true), EditorBrowsable( EditorBrowsableState.Always )]
		public Image UpArrowImage
		{
			get { return moUpArrowImage; }
			// The mouse handlers swap this image for their looks. Painting and hit tests take
			// layout from the arrow heights, so an image with another height shifts the track and
			// the thumb.
			set
			{
				moUpArrowImage = value;
				this.Invalidate();
			}
		}

		[DefaultValue( false ), Category( "Skin" ), Description( "Down Arrow Graphic" )]
		[Browsable(true), EditorBrowsable( EditorBrowsableState.Always )]
		public Image DownArrowImage
		{
			get { return moDownArrowImage; }
			set
			{
				moDownArrowImage = value;
				this.Invalidate();
			}
		}

		[DefaultValue( false ), Category( "Skin" ), Description( "Thumb Middle Graphic" )]
		[Browsable(true), EditorBrowsable( EditorBrowsableState.Always )]
		public Image ThumbMiddleImage
		{
			get { return moThumbMiddleImage; }
			set
			{
				moThumbMiddleImage = value;
				this.Invalidate();
			}
		}

		[DefaultValue( false ), Category( "Skin" ), Description( "Background Graphic" )]
		[Browsable(true), EditorBrowsable( EditorBrowsableState.Always )]
		public Image ScrollbarBackgroundImage
		{
			get { return moBackgroundImage; }
			set
			{
				moBackgroundImage = value;
				this.Invalidate();
			}
		}




		/// <summary>
		/// Same computation as GetThumbHeight. Its callers are the Value setter, painting and the
		/// hover handlers. MouseDown, MouseWheel and MoveThumb recompute the same value inline, and
		/// the timer recomputes it without the cap at the track height.
		/// </summary>
		int GetSpanHeight()
		{
			int nTrackHeight = this.Height - (UpArrowImage.Height + DownArrowImage.Height);
			
			float lfRatio = (( float )LargeChange / ( float )Maximum);
			float lfThumbHeight = lfRatio * nTrackHeight;
			int nThumbHeight = ( int )lfThumbHeight;
			if (nThumbHeight > nTrackHeight)
			{
				nThumbHeight = nTrackHeight;
				lfThumbHeight = nTrackHeight;
			}
			if (nThumbHeight < kThumbDefaultHeight)
			{
				nThumbHeight = kThumbDefaultHeight;
				lfThumbHeight = kThumbDefaultHeight;
			}

			return nThumbHeight;
		}



		protected override void OnPaint( PaintEventArgs e )
		{
			if ( !Visible )
			{
				return;
			}

			// Each image is stretched to the control width, and the background and thumb to their
			// heights, so the interpolation mode shapes their look.
			e.Graphics.InterpolationMode = InterpolationMode.Bicubic;
			if ( UpArrowImage != null )
			{
				e.Graphics.DrawImage( UpArrowImage, new Rectangle( new Point( 0, 0 ), new Size( this.Width, UpArrowImage.Height ) ) );
			}
			// The background fills the track between the arrows and is painted before the thumb,
			// which then covers part of it.
			e.Graphics.DrawImage( ScrollbarBackgroundImage, new Rectangle( 0, UpArrowImage.Height, Width, this.Height - ( DownArrowImage.Height + UpArrowImage.Height ) ) );


			int nThumbHeight = GetSpanHeight();

			// moThumbTop is relative to the track, so the up-arrow height is added to get control
			// coordinates.
			int nPaintY = moThumbTop;
			nPaintY += UpArrowImage.Height;
			e.Graphics.DrawImage( ThumbMiddleImage, new Rectangle( 0, nPaintY, this.Width, nThumbHeight ) );

			if ( DownArrowImage != null )
			{
				e.Graphics.DrawImage( DownArrowImage, new Rectangle( new Point( 0, this.Height - DownArrowImage.Height ), new Size( this.Width, DownArrowImage.Height ) ) );
			}
		}

		public override bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
				// Turning AutoSize on snaps the width to the up-arrow image; the designer then
				// offers only top and bottom handles.
				if ( base.AutoSize )
				{
					this.Width = moUpArrowImage.Width;
				}
			}
		}

		/* SCROLLBAR FUNCTIONALITY */
		private void CustomScrollbar_TickElapsed( object sender, System.EventArgs e )
		{
			// Determine if the mouse is still over the arrow where it was originally pressed
			int nTrackHeight = this.Height - (UpArrowImage.Height + DownArrowImage.Height);
			// The thumb height here is floored at 56 but not capped at the track height.
			float lfThumbHeight = ((float)LargeChange / (float)Maximum) * (nTrackHeight);
			int nThumbHeight = (int)lfThumbHeight;
			if (nThumbHeight < kThumbDefaultHeight)
			{
				nThumbHeight = kThumbDefaultHeight;
				lfThumbHeight = kThumbDefaultHeight;
			}

			// Fires every 125 ms while an arrow is held and steps one row (67) toward the hovered
			// arrow. It does nothing if neither flag is set.
			if ( moMouseOnUpArrow )
			{
				MoveThumbByOffset( nTrackHeight, nThumbHeight, -1 );
			}
			else if ( moMouseOnDownArrow )
			{
				MoveThumbByOffset( nTrackHeight, nThumbHeight, 1 );
			}
		}


		/* To click arrow buttons or the thumb. */
		private void CustomScrollbar_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			Point pointMouse = PointToClient( Cursor.Position );  // Where’s the mouse pointer?

			int nTrackHeight = this.Height - (UpArrowImage.Height + DownArrowImage.Height);
			float lfThumbHeight = ((float)LargeChange / (float)Maximum) * (nTrackHeight);
			int nThumbHeight = (int)lfThumbHeight;
			if (nThumbHeight > nTrackHeight)
			{
				nThumbHeight = nTrackHeight;
				lfThumbHeight = nTrackHeight;
			}
			if (nThumbHeight < kThumbDefaultHeight)
			{
				nThumbHeight = kThumbDefaultHeight;
				lfThumbHeight = kThumbDefaultHeight;
			}

			int nGrabberY = moThumbTop;
			nGrabberY += UpArrowImage.Height;
			// Hit rectangles: the thumb box takes the thumb image's width, and both arrows take
			// the up-arrow size from x = 1. The down arrow's top is the up-arrow height plus the
			// track height.
			Rectangle grabberBoxRect = new Rectangle( new Point( 0, nGrabberY ), new Size( ThumbMiddleImage.Width, nThumbHeight ) );
			Rectangle upArrowRect = new Rectangle( new Point( 1, 0 ), new Size( UpArrowImage.Width, UpArrowImage.Height ) );
			Rectangle downArrowRect = new Rectangle( new Point( 1, UpArrowImage.Height + nTrackHeight ), new Size( UpArrowImage.Width, UpArrowImage.Height ) );

			// All press and hover flags are reset before the hit test, so only the part hit ends
			// up marked.
			moThumbDown = moMouseDownOnUpArrow = moMouseDownOnDownArrow = false;
			moMouseOnUpArrow = moMouseOnDownArrow = false;


			// The thumb is tested first, then the arrows, then the rest counts as a track click.
			if ( grabberBoxRect.Contains( pointMouse ) )
			{
				// Keeps the grab offset so that MoveThumb holds the same thumb pixel under the
				// cursor. Example: cursor at 150 with the thumb drawn from 130 gives 20.
				mnClickPoint = pointMouse.Y - nGrabberY;
				ThumbMiddleImage = Resources.launcher_scrollbar_thumb_over;
				moThumbDown = true;
			}
			else if ( upArrowRect.Contains( pointMouse ) )
			{
				moMouseOnUpArrow = moMouseDownOnUpArrow = true;
				UpArrowImage = Resources.launcher_scrollbar_btn_up_down;

				// One step happens at once; the timer repeats it until MouseUp disables it.
				MoveThumbByOffset( nTrackHeight, nThumbHeight, -1 );

				moMousePressTimer.Enabled = true;
			}
			else if ( downArrowRect.Contains( pointMouse ) )
			{
				moMouseOnDownArrow = moMouseDownOnDownArrow = true;
				DownArrowImage = Resources.launcher_scrollbar_btn_dwn_down;

				MoveThumbByOffset( nTrackHeight, nThumbHeight, 1 );

				moMousePressTimer.Enabled = true;
			}
			else
			{
				// A track click steps three rows toward the click, measured from the thumb centre.
				// Example: centre 200 and click at 300 moves Value by +201; a click exactly on the
				// centre goes up.
				int nGrabberCenter = grabberBoxRect.Top + (grabberBoxRect.Height / 2);
				int nDifference = e.Y - nGrabberCenter;
				if ( nDifference > 0 )
				{
					MoveThumbByOffset( nTrackHeight, nThumbHeight, 3 );
				}
				else
				{
					MoveThumbByOffset( nTrackHeight, nThumbHeight, -3 );
				}
			}
		}

		/// <summary>
		/// Steps Value by val rows of 67 and clamps it to Minimum through Maximum − LargeChange. It
		/// then derives the thumb top from Value, raises Scroll and repaints. With no value range
		/// or no free track it changes nothing and raises nothing.
		/// </summary>
		private void MoveThumbByOffset( int nTrackHeight, int nThumbHeight, int val )
		{
			int upper = Maximum - Minimum - LargeChange;  // 'upper' is the highest value possible for 'scrolling'
			int scrollRange = nTrackHeight - nThumbHeight;  // 'scrollRange' is the highest value possible for 'moThumbTop'
			if ( upper > 0 && scrollRange > 0 )
			{
				int nContentOffset = val * kContentItemHeight;
				int nNewContentScrollValue = moValue + nContentOffset;

				// Example: Value 30 stepped by −1 gives −37, which is below Minimum 0, so Value
				// becomes 0.
				if ( nNewContentScrollValue < Minimum )
				{
					moValue = Minimum;
				}
				else if ( nNewContentScrollValue > ( Maximum - LargeChange ) )
				{
					moValue = Maximum - LargeChange;
				}
				else
				{
					moValue = nNewContentScrollValue;
				}

				// Example: Minimum 0, upper 900, scrollRange 300, Value 67 gives ceil(67 × 300 /
				// 900) = ceil(22.33) = 23; rounding up keeps any nonzero Value off the top pixel.
				moThumbTop = ( int )System.Math.Ceiling( ( moValue - Minimum ) * ( float )scrollRange / ( float )upper );

				if ( moScrollHandler != null ) moScrollHandler( this, new System.EventArgs() );

				this.Invalidate();
			}
		}

		private void CustomScrollbar_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			moMousePressTimer.Enabled = false;      // ignore timer events

			// Only a press that started on the thumb changed its image, so only then is it
			// restored.
			if ( moThumbDown )
			{
				ThumbMiddleImage = Resources.launcher_scrollbar_thumb;
			}

			moThumbDown = moThumbDragging = moMouseDownOnUpArrow = moMouseDownOnDownArrow = false;
			// Each arrow goes back to its hover image if its hover flag is still set, otherwise to
			// normal; the hover flags themselves are left as they are.
			UpArrowImage = 
				moMouseOnUpArrow
				? Resources.launcher_scrollbar_btn_up_over
				: Resources.launcher_scrollbar_btn_up;

			DownArrowImage =
				moMouseOnDownArrow
				? Resources.launcher_scrollbar_btn_dwn_over
				: Resources.launcher_scrollbar_btn_dwn;
		}

		/* To scroll with a mouse wheel. */
		public void CustomScrollbar_MouseWheel( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// Delta is positive when the wheel turns away from the user; negating it makes that
			// scroll toward the top.
			int val = -e.Delta;
			if ( val == 0 )
			{
				return;
			}

			int nTrackHeight = this.Height - (UpArrowImage.Height + DownArrowImage.Height);
			float lfThumbHeight = ((float)LargeChange / (float)Maximum) * (nTrackHeight);
			int nThumbHeight = (int)lfThumbHeight;
			if (nThumbHeight > nTrackHeight)
			{
				nThumbHeight = nTrackHeight;
				lfThumbHeight = nTrackHeight;
			}
			if (nThumbHeight < kThumbDefaultHeight)
			{
				nThumbHeight = kThumbDefaultHeight;
				lfThumbHeight = kThumbDefaultHeight;
			}

			int nUpper = Maximum - Minimum - LargeChange;
			int nThumbRange = nTrackHeight - nThumbHeight;
			// Nothing scrolls without a free track or a range to scroll; nUpper is a divisor below.
			if ( nThumbRange == 0 || nUpper <= 0 )
			{
				return;
			}
			// Delta is 120 per notch, so one notch toward the user with 3 wheel lines gives 3.
			float nOffsetVal = -e.Delta * SystemInformation.MouseWheelScrollLines / 120f;
			// Turns lines into pixels using Font.Size as the line height, scaled by track pixels
			// per value unit. Example: 3 lines, Font.Size 9, range 300 over 900 gives 9 pixels.
			int nOffsetSpace = System.Convert.ToInt32( nOffsetVal * Font.Size * (( float )nThumbRange / ( float )nUpper ) );
			// A wheel movement that rounds to zero still moves the thumb one pixel in its
			// direction.
			if ( nOffsetSpace == 0 )
			{
				if ( val > 0 )
				{
					nOffsetSpace = 1;
				}
				else
				{
					nOffsetSpace = -1;
				}
			}
			if ( nUpper > 0 && nThumbRange > 0 )
			{
				// The thumb is clamped to 0 through nThumbRange.
				if ( moThumbTop + nOffsetSpace < 0 )
				{
					moThumbTop = 0;
				}
				else if ( moThumbTop + nOffsetSpace > nThumbRange )
				{
					moThumbTop = nThumbRange;
				}
				else
				{
					moThumbTop = moThumbTop + nOffsetSpace;
				}

				// Value is derived back from the thumb and truncated, so wheel moves can land
				// between rows. Example: thumb 150 of 300 with Minimum 0 and range 900 gives 450.
				float flatValuePercent = ( float )moThumbTop / ( float )nThumbRange;
				float flatNewValue = Minimum + flatValuePercent * ( Maximum - Minimum - LargeChange );
				moValue = ( int )flatNewValue;

				if ( moScrollHandler != null )
				{
					moScrollHandler( this, new System.EventArgs() );
				}
				this.Invalidate();
			}
		}






		/// <summary>
		/// Drag step: places the thumb so the grab offset stays under y, clamped to the track, then
		/// derives Value from the thumb's pixel position. Scroll is raised by MouseMove, not here.
		/// </summary>
		private void MoveThumb( int y )
		{
			// The guard below tests Maximum − Minimum, while the value formula uses Maximum −
			// Minimum − LargeChange.
			int nSpan = Maximum - Minimum;  // 'span' is the highest value possible for 'scrolling'


			int nTrackHeight = this.Height - (UpArrowImage.Height + DownArrowImage.Height);
			float lfThumbHeight = ((float)LargeChange / (float)Maximum) * (nTrackHeight);
			int nThumbHeight = (int)lfThumbHeight;
			if (nThumbHeight > nTrackHeight)
			{
				nThumbHeight = nTrackHeight;
				lfThumbHeight = nTrackHeight;
			}
			if (nThumbHeight < kThumbDefaultHeight)
			{
				nThumbHeight = kThumbDefaultHeight;
				lfThumbHeight = kThumbDefaultHeight;
			}

			int nClickPoint = mnClickPoint;


			int nTrackRange = nTrackHeight - nThumbHeight;
			if ( moThumbDown && nSpan > 0 && nTrackRange > 0 )
			{
				// Example: y 200, up arrow 20 high, grab offset 15 gives a thumb top of 165.
				int nDesiredThumbTop = y - (UpArrowImage.Height + nClickPoint );
				if ( nDesiredThumbTop < 0 )
				{
					moThumbTop = nDesiredThumbTop = 0;
				}
				else if ( nDesiredThumbTop > nTrackRange )
				{
					moThumbTop = nDesiredThumbTop = nTrackRange;
				}
				else
				{
					moThumbTop = y - (UpArrowImage.Height + nClickPoint );
				}

				// The thumb's fraction of the free track maps onto Minimum to Maximum −
				// LargeChange, truncated like the wheel path.
				float flatNewValuePercent = ( float )moThumbTop / ( float )nTrackRange;
				float flatNewValue = Minimum + flatNewValuePercent * ( Maximum - Minimum - LargeChange );
				Debug.Assert( flatNewValue < Maximum );
				moValue = ( int )flatNewValue;
				// Debug.Assert and Debug.WriteLine run only in builds that define DEBUG.
				Debug.WriteLine( "Value: " + moValue );
				this.Invalidate();
			}
		}

		private void CustomScrollbar_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			if ( moThumbDown )  // Is thumb pressed down?
			{
				// Any move while the thumb is pressed starts a drag, which lasts until MouseUp.
				moThumbDragging = true;
			}

			if ( moThumbDragging )
			{
				MoveThumb( e.Y );  // Move the scrollbar according the Y mouse position
			}

			Point pointMouse = PointToClient( Cursor.Position );  // Where’s the mouse pointer?

			// Hover images change only while nothing is pressed, so a held arrow or thumb keeps
			// its pressed look.
			if ( !moThumbDown && !moThumbDragging && !moMouseDownOnUpArrow && !moMouseDownOnDownArrow )
			{
				int nThumbHeight = GetSpanHeight();

				int nGrabberY = moThumbTop;
				nGrabberY += UpArrowImage.Height;
				Rectangle grabberBoxRect = new Rectangle( 0, nGrabberY, Width, nThumbHeight );

				if ( grabberBoxRect.Contains( pointMouse ) )
				{
					// Set mouseover image of thumb
					ThumbMiddleImage = Resources.launcher_scrollbar_thumb_over;
				}
				else
				{
					// Default thumb
					ThumbMiddleImage = Resources.launcher_scrollbar_thumb;
				}

				// Determine mouse location in relation to upArrow
				Rectangle upArrowRect = new Rectangle( new Point( 1, 0 ), new Size( UpArrowImage.Width, UpArrowImage.Height ) );
				if ( upArrowRect.Contains( pointMouse ) )
				{
					UpArrowImage = Resources.launcher_scrollbar_btn_up_over;
					moMouseOnUpArrow = true;
				}
				else
				{
					UpArrowImage = Resources.launcher_scrollbar_btn_up;
					moMouseOnUpArrow = false;
				}

				// Determine mouse location in relation to downArrow
				int nTrackHeight = this.Height - (UpArrowImage.Height + DownArrowImage.Height);
				// The down-arrow hit box uses the up-arrow size and sits directly below the track.
				Rectangle downArrowRect = new Rectangle( new Point( 1, UpArrowImage.Height + nTrackHeight ), new Size( UpArrowImage.Width, UpArrowImage.Height ) );
				if ( downArrowRect.Contains( pointMouse ) )
				{
					DownArrowImage = Resources.launcher_scrollbar_btn_dwn_over;
					moMouseOnDownArrow = true;
				}
				else
				{
					DownArrowImage = Resources.launcher_scrollbar_btn_dwn;
					moMouseOnDownArrow = false;
				}
			}

			// Scroll is raised on each move during a drag, even if the thumb stayed put at a
			// clamp.
			if ( moThumbDragging && moScrollHandler != null )
			{
				// Raise the Scroll event while dragging
				moScrollHandler( this, new System.EventArgs() );
			}
		}

		private void CustomScrollbar_MouseLeave( object sender, System.EventArgs e )
		{
			// Restores the normal thumb unless it is pressed or the cursor is still over it.
			if ( !moThumbDown )
			{
				Point pointMouse = PointToClient( Cursor.Position );  // Where’s the mouse pointer?

				int nThumbHeight = GetSpanHeight();

				int nGrabberY = moThumbTop;
				nGrabberY += UpArrowImage.Height;
				Rectangle grabberBoxRect = new Rectangle( 0, nGrabberY, Width, nThumbHeight );

				if ( !grabberBoxRect.Contains( pointMouse ) )
				{
					ThumbMiddleImage = Resources.launcher_scrollbar_thumb;
				}
			}

			// A pressed arrow keeps its image and hover flag, so the timer keeps stepping and
			// MouseUp restores the image.
			if ( !moMouseDownOnUpArrow )
			{
				UpArrowImage = Resources.launcher_scrollbar_btn_up;
				moMouseOnUpArrow = false;
			}

			if ( !moMouseDownOnDownArrow )
			{
				DownArrowImage = Resources.launcher_scrollbar_btn_dwn;
				moMouseOnDownArrow = false;
			}
		}

		private void CustomScrollbar_MouseEnter( object sender, EventArgs e )
		{
			if ( !moThumbDown )
			{
				Point pointMouse = PointToClient( Cursor.Position );  // Where’s the mouse pointer?

				int nThumbHeight = GetSpanHeight();

				int nGrabberY = moThumbTop;
				nGrabberY += UpArrowImage.Height;
				Rectangle grabberBoxRect = new Rectangle( 0, nGrabberY, Width, nThumbHeight );

				// Entering shows hover looks at once. The MouseOn flags are not set here;
				// MouseMove sets them on the next move.
				if ( grabberBoxRect.Contains( pointMouse ) )
				{
					// Set mouseover image of thumb
					ThumbMiddleImage = Resources.launcher_scrollbar_thumb_over;
				}
				else
				{
					// check to see if entering up or down arrow

					if ( !moMouseOnUpArrow && !moMouseDownOnUpArrow )
					{
						Rectangle upArrowRect = new Rectangle( new Point( 1, 0 ), new Size( UpArrowImage.Width, UpArrowImage.Height ) );
						if ( upArrowRect.Contains( pointMouse ) )
						{
							UpArrowImage = Resources.launcher_scrollbar_btn_up_over;
						}
					}

					if ( !moMouseOnDownArrow && !moMouseDownOnDownArrow )
					{
						int nTrackHeight = this.Height - (UpArrowImage.Height + DownArrowImage.Height);
						Rectangle downArrowRect = new Rectangle( new Point( 1, UpArrowImage.Height + nTrackHeight ), new Size( UpArrowImage.Width, UpArrowImage.Height ) );
						if ( downArrowRect.Contains( pointMouse ) )
						{
							DownArrowImage = Resources.launcher_scrollbar_btn_dwn_over;
						}
					}

					// Reached only when the cursor is not over the thumb, so the thumb is put back
					// to its normal image after the arrow checks.
					ThumbMiddleImage = Resources.launcher_scrollbar_thumb;
				}
			}
		}


		/* END */



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing)
			{
				// The timer created in the constructor is disposed with the control, so it ticks
				// no more.
				moMousePressTimer.Dispose();
			}
			base.Dispose( disposing );
		}

	
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomScrollbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CustomScrollbar";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomScrollbar_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CustomScrollbar_MouseMove);
            this.MouseEnter += new System.EventHandler(this.CustomScrollbar_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.CustomScrollbar_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CustomScrollbar_MouseUp);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.CustomScrollbar_MouseWheel);
            this.ResumeLayout(false);

        }
        #endregion
	}
	/// <summary>
	/// At design time this reads the control's AutoSize through TypeDescriptor. When AutoSize is
	/// true it offers only vertical resize handles, since the width then follows the arrow image.
	/// </summary>
	internal class ScrollbarControlDesigner : ControlDesigner
	{
		public override SelectionRules SelectionRules
		{
			get
			{
				SelectionRules selectionRules = base.SelectionRules;
				PropertyDescriptor propAutoSize = TypeDescriptor.GetProperties( Component )["AutoSize"];

				// If no AutoSize property is found, the base rules are returned unchanged.
				if ( propAutoSize != null )
				{
					bool bAutoSize = ( bool )propAutoSize.GetValue( Component );
					if ( bAutoSize )
					{
						selectionRules = SelectionRules.Moveable | SelectionRules.Visible | SelectionRules.TopSizeable | SelectionRules.BottomSizeable;
					}
					else
					{
						selectionRules = SelectionRules.Moveable | SelectionRules.Visible | SelectionRules.TopSizeable | SelectionRules.BottomSizeable | SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
					}
				}

				return selectionRules;
			}
		}
	}

}
