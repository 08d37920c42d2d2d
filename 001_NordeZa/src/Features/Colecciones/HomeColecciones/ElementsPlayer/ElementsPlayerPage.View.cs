/*
 * Lays out the media player page in code, with bindings that name view-model properties as
 * strings, and decides from the video view's scale and anchors which zoom arrows can be used.
 */
using System;
using AiForms.Layouts;
using NordeZa.Base;
using NordeZa.Converters;
using NordeZa.Enums;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace NordeZa.Features.Colecciones.HomeColecciones.ElementsPlayer
{
    public partial class ElementsPlayerPage : BasePage
    {
        /// <summary>
        /// Builds the page in code: the header with the sections, the video area with the big play
        /// button, the playback controls, the slider with the position and the zoom panel. Each
        /// named element gets its name as StyleId.
        /// </summary>
        private void InitializeComponent()
        {
            T Named<T>(T element, string name) where T : Element
            {
                element.StyleId = name;
                return element;
            }

            Button Control(string text, EventHandler clicked)
            {
                var button = new Button { Text = text };
                button.Clicked += clicked;
                return button;
            }

            Button Jump(string text, TimeShift timeShift)
            {
                var button = new Button { Text = text, CommandParameter = timeShift };
                button.SetBinding(Button.CommandProperty, "TimeShiftCommand");
                return button;
            }

            StackLayout Zoom(string name, string text, EventHandler tapped, string enabled)
            {
                var zoom = Named(new StackLayout(), name);
                var tap = new TapGestureRecognizer();
                tap.Tapped += tapped;
                zoom.GestureRecognizers.Add(tap);
                zoom.SetBinding(IsEnabledProperty, enabled);
                zoom.Children.Add(new Label { Text = text });
                return zoom;
            }

            ElementsPlayer = Named(this, "ElementsPlayer");
            BackgroundColor = Color.White;
            Resources = new ResourceDictionary { { "CommonImageSourceConverter", new CommonImageSourceConverter() } };

            UsrName = Named(new Label(), "UsrName");
            UsrName.SetBinding(Label.TextProperty, "CurrentSlide.Title");
            sectionsFirstRowListView = Named(new RepeatableWrapLayout { ItemTemplate = new DataTemplate(LoadDataTemplate) }, "sectionsFirstRowListView");
            sectionsFirstRowListView.SetBinding(RepeatableWrapLayout.ItemsSourceProperty, "SeccionesFirstRow");
            areaHeader = Named(new Grid { ColumnDefinitions = { new ColumnDefinition(), new ColumnDefinition() } }, "areaHeader");
            areaHeader.Children.Add(UsrName, 0, 0);
            areaHeader.Children.Add(sectionsFirstRowListView, 1, 0);

            mediaElement = Named(new MediaElement { IsVisible = false }, "mediaElement");
            contentVideo = Named(new StackLayout { Children = { mediaElement } }, "contentVideo");
            var contentVideoTap = new TapGestureRecognizer();
            contentVideoTap.Tapped += ContentVideoTapped;
            contentVideo.GestureRecognizers.Add(contentVideoTap);
            BigPlayButton = Named(new AbsoluteLayout { Children = { Control("Play", OnPlayPauseButtonClicked) } }, "BigPlayButton");
            zonaVideo = Named(new Grid { Children = { contentVideo, BigPlayButton } }, "zonaVideo");

            Button Toggle(string text, EventHandler clicked, string property, bool value, string otherText)
            {
                var button = Control(text, clicked);
                button.Triggers.Add(new DataTrigger(typeof(Button))
                {
                    Binding = new Binding(property),
                    Value = value,
                    Setters = { new Setter { Property = Button.TextProperty, Value = otherText } }
                });
                return button;
            }

            var playPause = Toggle("Play", OnPlayPauseButtonClicked, "IsPlayingVideo", true, "Pause");
            var speedLabel = new Label();
            speedLabel.SetBinding(Label.TextProperty, "VideoSpeed");
            var slower = new Button { Text = "Slower" };
            slower.SetBinding(Button.CommandProperty, "ReduceVideoSpeedCommand");
            var faster = new Button { Text = "Faster" };
            faster.SetBinding(Button.CommandProperty, "IncreaseVideoSpeedCommand");
            var swap = Control("Next media", SwapVideoTapped);
            swap.SetBinding(IsVisibleProperty, "SwapMediaVisible");
            var screenControls = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { slower, speedLabel, faster, Control("Full screen", FullScreen), Control("Zoom", ZoomControlsTapped) }
            };
            screenControls.SetBinding(IsVisibleProperty, "ScreenControlsIn");
            Controles_videoPlayer = Named(new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    Jump("-10s", TimeShift.DiezAtras), Jump("-1s", TimeShift.SegundoAtras), Jump("-1f", TimeShift.FrameAtras),
                    Control("-3s", StepBackward), playPause, Control("+3s", StepForward),
                    Jump("+1f", TimeShift.FrameAdelante), Jump("+1s", TimeShift.SegundoAdelante), Jump("+10s", TimeShift.DiezAdelante),
                    Toggle("Mute", MuteAudio, "VolumeOn", false, "Unmute"), swap, Control("Screen controls", ScreenControlsTapped)
                }
            }, "Controles_videoPlayer");
            Controles_Reprod_Main = Named(new Grid { Children = { Controles_videoPlayer } }, "Controles_Reprod_Main");
            ControlsRow = Named(new Grid { Children = { Controles_Reprod_Main } }, "ControlsRow");

            videoSlider = Named(new Slider(0, 100, 0), "videoSlider");
            videoSlider.ValueChanged += customSlider_ValueChanged;
            positionLabel = Named(new Label { Text = "00:00:00" }, "positionLabel");
            var timerLabel = new Label();
            timerLabel.SetBinding(Label.TextProperty, "TimerValue");
            VideoControlsSecondLine = Named(new Grid { ColumnDefinitions = { new ColumnDefinition(), new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Auto } } }, "VideoControlsSecondLine");
            VideoControlsSecondLine.Children.Add(videoSlider, 0, 0);
            VideoControlsSecondLine.Children.Add(positionLabel, 1, 0);
            VideoControlsSecondLine.Children.Add(timerLabel, 2, 0);

            ZoomIn = Zoom("ZoomIn", "Zoom in", ZoomInTapped, "ZoomInEnabled");
            ZoomOut = Zoom("ZoomOut", "Zoom out", ZoomOutTapped, "ZoomOutEnabled");
            ZoomUp = Zoom("ZoomUp", "Up", ZoomUpTapped, "ZoomUpEnabled");
            ZoomDown = Zoom("ZoomDown", "Down", ZoomDownTapped, "ZoomDownEnabled");
            ZoomLeft = Zoom("ZoomLeft", "Left", ZoomLeftTapped, "ZoomLeftEnabled");
            ZoomRight = Zoom("ZoomRight", "Right", ZoomRightTapped, "ZoomRightEnabled");
            ZoomViewsControls = Named(new Grid(), "ZoomViewsControls");
            ZoomViewsControls.Children.Add(ZoomIn, 0, 0);
            ZoomViewsControls.Children.Add(ZoomUp, 1, 0);
            ZoomViewsControls.Children.Add(ZoomOut, 2, 0);
            ZoomViewsControls.Children.Add(ZoomLeft, 0, 1);
            ZoomViewsControls.Children.Add(ZoomDown, 1, 1);
            ZoomViewsControls.Children.Add(ZoomRight, 2, 1);
            zoomTools = Named(new StackLayout { IsEnabled = false, Children = { ZoomViewsControls } }, "zoomTools");
            zoomStack = Named(new StackLayout { Children = { zoomTools } }, "zoomStack");
            zoomStack.SetBinding(IsVisibleProperty, "ZoomControlsIn");

            videoControlsMain = Named(new StackLayout { Children = { ControlsRow, screenControls, VideoControlsSecondLine, zoomStack } }, "videoControlsMain");
            areaCentral = Named(new StackLayout { Children = { zonaVideo, videoControlsMain } }, "areaCentral");
            pageBackground = Named(new StackLayout { Children = { areaHeader, areaCentral } }, "pageBackground");
            Content = pageBackground;
        }

        /// <summary>
        /// Enables each zoom control while the video view's scale and anchors leave room for its
        /// step, within the bounds the zoom handlers apply.
        /// </summary>
        private void CheckZoomControlsEnabled()
        {
            // The cast requires the binding context to be an ElementsPlayerViewModel; while no
            // video view exists, the flags keep their earlier values.
            var vm = (ElementsPlayerViewModel)BindingContext;
            var view = vm.MediaManagerVideoView;
            if (view is null)
                return;
            // Example: at scale 4.5 zooming in is still enabled and at 4.6 it is not; zooming out
            // needs a scale of at least 1.5.
            vm.ZoomInEnabled = view.Scale <= 4.5;
            vm.ZoomOutEnabled = view.Scale >= 1.5;
            // Anchors run from 0 to 1: at AnchorX 0.05 left is disabled, and at 0.95 right is
            // disabled.
            vm.ZoomUpEnabled = view.AnchorY >= 0.1;
            vm.ZoomLeftEnabled = view.AnchorX >= 0.1;
            vm.ZoomDownEnabled = view.AnchorY <= 0.9;
            vm.ZoomRightEnabled = view.AnchorX <= 0.9;
        }
    }
}
