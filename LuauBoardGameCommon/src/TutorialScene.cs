/*
 * Builds a tutorial scene with a background under a new tutorial layer of type T, exposed through
 * TutorialLayer. Back skips the tutorial: it pops to the root scene when scenes are stacked,
 * otherwise switches to a new play scene, and then marks the tutorial complete and saves.
 */
using CocosSharp;

namespace LuauBoardGame.Common
{
    public class TutorialScene<T>: BaseScene
        where T: BaseTutorialBoardLayer, new()
    
    {
        public TutorialScene(CCWindow window) : base(window)
        {
            Init();
        }

        void Init()
        {
            AddChild(new BackroundLayer());

            // The new() constraint lets the scene build its own layer, and T must derive from
            // BaseTutorialBoardLayer.
            TutorialLayer = new T();
            AddChild(TutorialLayer);
        }

        protected override void AddedToScene()
        {
            base.AddedToScene();
        }

        protected override void OnBackButtonPressed()
        {
            if (Application.MainWindow.DefaultDirector.CanPopScene)
            {
                Application.MainWindow.DefaultDirector.PopToRootScene();
            }
            else
            {
                Application.MainWindow.DefaultDirector.ReplaceScene(Scenes.PlayGameScene());
            }

            CompleteTutorialAndSave();
        }

        public T TutorialLayer { get; set; }

        public static void CompleteTutorialAndSave()
        {
            // Saves only on the first completion, so repeated calls do not rewrite the settings.
            if (!SettingsService.Current.IsTutorialComplete)
            {
                SettingsService.Current.IsTutorialComplete = true;
                SettingsService.Save();
            }
        }
    }
}
