using System;
using System.IO;
using System.Windows.Input;
using Android.OS;
using Android.StandIn;
using DeviceStandIn;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace MELNOVIK.Device.Tests
{
    /// <summary>A tiny app run the way the brands' heads run theirs: greets whoever is typed in and keeps the last
    /// name in Application.Properties.</summary>
    public class GreeterActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Forms.Init(this, bundle);
            LoadApplication(new GreeterApp());
        }
    }

    public class GreeterApp : Application
    {
        readonly Label last = new Label();

        public GreeterApp()
        {
            var vm = new GreeterViewModel();
            var entry = new Entry { Placeholder = "Name" };
            entry.SetBinding(Entry.TextProperty, nameof(GreeterViewModel.Name));
            var button = new Button { Text = "Greet" };
            button.SetBinding(Button.CommandProperty, nameof(GreeterViewModel.Greet));
            var greeting = new Label();
            greeting.SetBinding(Label.TextProperty, nameof(GreeterViewModel.Greeting));
            MainPage = new NavigationPage(new ContentPage {
                Title = "Greeter",
                BindingContext = vm,
                Content = new StackLayout { Children = { last, entry, button, greeting } },
            });
        }

        protected override void OnStart()
            => last.Text = "Last greeted: " + (Properties.TryGetValue("name", out var name) ? name : "nobody");
    }

    public class GreeterViewModel : BindableObject
    {
        string name, greeting;

        public GreeterViewModel()
        {
            Greet = new Command(() => {
                Greeting = "Hello, " + Name;
                Application.Current.Properties["name"] = Name;
            });
        }

        public ICommand Greet { get; }
        public string Name { get => name; set { name = value; OnPropertyChanged(); } }
        public string Greeting { get => greeting; set { greeting = value; OnPropertyChanged(); } }
    }

    public class PhoneTests
    {
        [Fact]
        public void The_phone_runs_the_app_takes_commands_and_keeps_its_properties_across_a_restart()
        {
            var data = Path.Combine(Path.GetTempPath(), "melnovik-device-" + Guid.NewGuid().ToString("N"));
            DeviceSettings.DataDirectory = data;
            try {
                var first = new StringWriter();
                Assert.Equal(0, new Phone(first).Run(typeof(GreeterActivity), new StringReader("type 1 Alice\ntap 2\nquit\n")));
                var text = first.ToString();
                Assert.Contains("=== Greeter ===\n  Last greeted: nobody\n  [1] entry \"Name\": \n  [2] button \"Greet\"\n", text);
                Assert.Contains("  [1] entry \"Name\": Alice\n  [2] button \"Greet\"\n  Hello, Alice\n", text);
                Assert.True(File.Exists(Path.Combine(data, "files", "PropertyStore.forms")));

                var second = new StringWriter();
                Assert.Equal(0, new Phone(second).Run(typeof(GreeterActivity), new StringReader("")));
                Assert.Contains("Last greeted: Alice", second.ToString());
            } finally {
                if (Directory.Exists(data))
                    Directory.Delete(data, true);
            }
        }
    }
}
