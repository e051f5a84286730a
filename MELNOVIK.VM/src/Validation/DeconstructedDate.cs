/*
 * Keeps a date as separate month, day and year strings and exposes them combined as a nullable
 * DateTime. Editing one part raises change notices for that part and for Date. Setting Date writes
 * all three parts inside Set, which holds back the per-part notices, and then raises one notice
 * for each part and one for Date.
 */
using System;

namespace MELNOVIK.Validation
{
	public class DeconstructedDate : GalaSoft.MvvmLight.ObservableObject
	{
		private bool _settingAllValues;

		/// <summary>
		/// Runs the action with _settingAllValues on, and the finally block turns it back off even
		/// if the action throws.
		/// </summary>
		private void Set(Action action)
		{
			_settingAllValues = true;
			try
			{
				action();
			}
			finally
			{
				_settingAllValues = false;
			}
		}

		private string _month;
		public string Month { 
			get { return _month; }
			set 
			{
				if (_month != value)
				{
					_month = value;
					if (!_settingAllValues)
					{
						RaisePropertyChanged("Month");
						RaisePropertyChanged(() => Date);
					}
				}
			}
		}

		private string _day;
		public string Day { 
			get { return _day; }
			set 
			{
				if (_day != value)
				{
					_day = value;
					if (!_settingAllValues)
					{
						RaisePropertyChanged("Day");
						RaisePropertyChanged(() => Date);
					}
				}
			}
		}

		private string _year;
		public string Year { 
			get { return _year; }
			set 
			{
				if (_year != value)
				{
					_year = value;
					if (!_settingAllValues)
					{
						RaisePropertyChanged("Year");
						RaisePropertyChanged(() => Date);
					}
				}
			}
		}

		public DateTime? Date { 
			get 
			{
				try
				{
					// Null or non-numeric text, or an impossible date such as month 2 and day 30,
					// throws here, so the getter returns null.
					var month = int.Parse(Month);
					var day = int.Parse(Day);
					return new DateTime(int.Parse(Year), month, day);
				}
				catch
				{
					return null;
				}
			}
			set
			{
				Set(() => 
				{
					if (value.HasValue)
					{
						Month = value.Value.Month.ToString();
						Day = value.Value.Day.ToString();
						Year = value.Value.Year.ToString();
					}
					else
					{
						Month = null;
						Day = null;
						Year = null;
					}
				});
                RaisePropertyChanged(() => Month);
                RaisePropertyChanged(() => Day);
                RaisePropertyChanged(() => Year);
				RaisePropertyChanged("Date");
			}
		}
	}
}
