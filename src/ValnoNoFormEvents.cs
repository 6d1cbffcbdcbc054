using System;

namespace ValnoNo
{
#region delegates

	//Copying a slide complete
	public delegate void SlideCopiedEventHandler(object sender, SlideEventArgs e);

	//Moving along Vertical axe of a slide complete
	public delegate void SlidePositionChangedEventHandler(object sender, MovingSlideEventArgs e);

	//Moving along Vertical axe of a slide is checking
	public delegate void SlidePositionMovedEventHandler(object sender, MovingSlideEventArgs e);

	//Question about applying CopySlide
	public delegate void CheckSuitablePositionEventHandler(object sender,System.EventArgs e);

	//Complete resizing a slide
	public delegate void ResizeSlideEventHandler(object sender, SlideEventArgs e);

	//Complete copying a frame
	public delegate void CopyFrameEventHandler(object sender, FrameEventArgs e);

	//Complete creating a slide
	public delegate void CreateSlideEventHandler(object sender, SlideEventArgs e);

	//Select a spot complete
	public delegate void SelectSpotEventHandler(object sender, SpotEventArgs e);

	//Importing plate barcode has completed
	public delegate void ImportBarcodeEventHandler(object sender, SlideEventArgs e);

	//Working with Details Page is completed
	public delegate void DetailsClickEventHandler(object sender, MyEventArgs e);

	//Working with Properties Page is completed
	public delegate void PropertiesClickEventHandler(object sender, MyEventArgs e);

	//Showing Sequence inputing interface
	public delegate void SequenceInputEventHandler(object sender, System.EventArgs e);

	//Moving along Vertical axe of a frame complete
	public delegate void FramePositionChangedEventHandler(object sender, FrameEventArgs e);

	//Moving along Vertical axe of a frame is checking
	public delegate void FramePositionChangingEventHandler(object sender, FrameEventArgs e);

	//Showing Permutation inputing interface
	public delegate void PermutationInputEventHandler(object sender, System.EventArgs e);

	//Complete resizing a sequence
	public delegate void SequenceResizeEventHandler(object sender, SequenceEventArgs e);

	//Moving along Vertical axe of a sequence is checking
	public delegate void PositionChangingEventHandler(object sender, FrameEventArgs e);

	//Question about applying CopyFrame
	public delegate void FrameCopyEventHandler(object sender,FrameEventArgs e);

	//Moving along Vertical axe of a sequence complete
	public delegate void PositionChangedEventHandler(object sender, FrameEventArgs e);

	//Exporting CSV
	public delegate void ExportCSVEventHandler(object sender, SlideEventArgs e);

	//Exporting a slide
	public delegate void ExportEventHandler(object sender, SlideEventArgs e);

	//Exporting a CSV to file has complete
	public delegate void ExportFrameCSVEventHandler(object sender, MyEventArgs e);

	//Mouse click on a object trigger
	public delegate void SelectObjectEventHandler(object sender, MyEventArgs e);

	//Leaving field line inputing
	public delegate void ShiftInputLeaveEventHandler(object sender, System.EventArgs e);

	//Overlapping frames was found
	public delegate void PartialPermutationLeaveEventHandler(object sender, System.EventArgs e);

	//Overlapping frame is checking
	public delegate void PartialCheckedChangeEventHandler(object sender, System.EventArgs e);

	//Deleting a frame is clicked
	public delegate void DeleteFrameEventHandler(object sender, MyEventArgs e);

	//Field inputing trig
	public delegate void PermutationFrameInputEventHandler(object sender, System.EventArgs e);

	//Resizing a slide is checking
	public delegate void ResizeEventHandler(object sender, SlideEventArgs e);

	//Frame height inputing
	public delegate void FrameHeightEventHandler(object sender,System.EventArgs e);

	//Frame input to chekc if exceed shown slide edge
	public delegate void FrameInputEventHandler(object sender,System.EventArgs e);

	//Create a slide from import file window trig
	public delegate void CopySlideEventHandler(object sender, SlideEventArgs e);

	//Checking position changing of a slide trigger
	public delegate void AssociateBackgroundControlsEventHandler(object sender, MyEventArgs e);

	//Control sequence position has changed trigger
	public delegate void ControlSequencePositionChangedEventHandler(object sender,SequenceEventArgs e);

	//A shapshot slide is seleced trigger
	public delegate void SelectedObjectEventHandler(object sender, MyEventArgs e);

	//A permutation frame/field inputing
	public delegate void PermutationLeaveEventHandler(object sender, System.EventArgs e);

	//A spot in a slide selected
	public delegate void CellSelectedEventHandler(object sender, SpotEventArgs e);

	//A sequece in the snapshot selected trigger
	public delegate void ViewSpotEventHandler(object sender, SpotEventArgs e);

	//Changing position has checked
	public delegate void SlideEventHandler(object sender, SlideEventArgs e);

	//Status text handed to the UI thread
	public delegate void StringParameterDelegate(string value);
	#endregion


#region Enumerations

	//Type of an object
	public enum EnumType
	{
		FRAME,
		SEQUENCE,
		PERMUTATION,
		SLIDE,
		/// <summary>
		/// Used for control sequences on the active slide.
		/// </summary>
		CONTROL_SEQ // Control sequence on active slide
	}

	//Method for doing un-doing
	public enum EnumUndoMethod
	{
		UNDO_DELETE,
		UNDO_CHANGE,
	}

	//What a mouse or menu action on an object asked for (MyEventArgs.FunctionType)
	public enum EnumFunction
	{
		DOUBLE_CLICK = 0,
		SELECT = 2
	}

	//Type of an object category
	[Serializable]
	public enum EnumUndoType
	{
		UNDO_FRAME,
		UNDO_SLIDE,
		UNDO_SEQUENCE,
		UNDO_PERMUTATION,
		UNDO_CONTROL_SEQUENCE
	}

	//Operator type on screen
	[Serializable]
	public enum EnumOperator
	{
		/// <summary>
		/// POINTER is pinned to 0; the values after it follow in order, so adding items in the
		/// middle renumbers the rest.
		/// </summary>
		POINTER = 0,
		SELECT_FRAME,
		SELECT_SEQUENCE,
		SELECT_SLIDE,
		SELECT_SPOT
	}
#endregion
}
