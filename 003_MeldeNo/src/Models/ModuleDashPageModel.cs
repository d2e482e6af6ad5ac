/*
 * Bindable dashboard state: a collection of module groups plus one Group each for the setting
 * scene, activity, diet, sleep, screen time, alcohol and cigarettes. Every setter goes through
 * SetProperty, so a view bound to one of these items refreshes only when a different Group object
 * is assigned. Changes made inside a Group do not pass through this class.
 */
using System.Collections.ObjectModel;
using Prism.Mvvm;

namespace MeldeNo.Models
{
	public class ModuleDashPageModel : BindableBase 
	{
		private ObservableCollection<Group> _modulesItems;

		public ObservableCollection<Group> ModulesItems
		{
			get { return _modulesItems; }
			set { SetProperty(ref _modulesItems, value); }
		}
		
		private Group _settingSceneItem;

		public Group SettingSceneItem
		{
			get { return _settingSceneItem; }
			set { SetProperty(ref _settingSceneItem, value); }
		}
		
		private Group _activeItem;

		public Group ActiveItem
		{
			get { return _activeItem; }
			set { SetProperty(ref _activeItem, value); }
		}
		
		private Group _dietItem;

		public Group DietItem
		{
			get { return _dietItem; }
			set { SetProperty(ref _dietItem, value); }
		}
		
		private Group _sleepItem;

		public Group SleepItem
		{
			get { return _sleepItem; }
			set { SetProperty(ref _sleepItem, value); }
		}
		
		private Group _screenItem;

		public Group ScreenItem
		{
			get { return _screenItem; }
			set { SetProperty(ref _screenItem, value); }
		}
		
		private Group _alcoholItem;

		public Group AlcoholItem
		{
			get { return _alcoholItem; }
			set { SetProperty(ref _alcoholItem, value); }
		}
		
		private Group _cigaretteItem;

		public Group CigaretteItem
		{
			get { return _cigaretteItem; }
			set { SetProperty(ref _cigaretteItem, value); }
		}
	}
}
