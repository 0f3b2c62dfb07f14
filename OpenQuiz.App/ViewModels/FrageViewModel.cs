/*
 * Holds one quiz question's text, number, image and answers for binding, and reports the question
 * correct only when no answer is marked incorrect; without a supplied bitmap it uses a 100 by 100
 * pixel bitmap.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using Avalonia.Media.Imaging;
using Avalonia;
using Avalonia.Platform;
using Avalonia.Media;

namespace OpenQuiz.App.ViewModels
{
    public class FrageViewModel : ObservableObject
    {
        public bool Korrekt
        {
            get
            {
                // Starts true, so an empty answer list counts as correct; any false answer flips
                // it, and the loop still visits every answer.
                bool korrekt = true;

                foreach(AntwortViewModel antwort in Antworten)
                {
                    if(antwort.Korrekt == false)
                    {
                        korrekt = false;
                    }
                }

                return korrekt;
            }
        }
        public IImage FragenBitmap { get; set; }
        /// <summary>
        /// These setters raise no change notifications, so replacing the list does not refresh
        /// bound views.
        /// </summary>
        public List<AntwortViewModel> Antworten { get; set; } = new List<AntwortViewModel>();
        public string FragenText { get; set; } = "Standard Fragentext";
        public int FragenNummer { get; set; } = -1;
        /// <summary>
        /// Every instance allocates this bitmap, even when the bitmap constructor replaces it.
        /// </summary>
        private readonly Bitmap _transparentBitmap = new WriteableBitmap(
        new PixelSize(100, 100),
        new Vector(96, 96),
        PixelFormat.Bgra8888,
        AlphaFormat.Premul);

        public FrageViewModel()
        {
            FragenBitmap = _transparentBitmap;
        }
        public FrageViewModel(Bitmap fragenBitmap)
        {
            FragenBitmap = fragenBitmap;
        }
    }
}
