/*
 * Builds the MAUI app. It uses App as the application type and registers two icon fonts with no
 * alias. It also enables the compatibility layer with custom handlers, Community Toolkit and
 * SkiaSharp. MainApplication.CreateMauiApp returns the result.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility.Hosting;
using Microsoft.Maui.Hosting;
using MELNOVIK.Droid;
using SkiaSharp.Views.Maui.Controls.Hosting;
using CommunityToolkit.Maui;

namespace WelteLin
{
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp() =>
            MauiApp.CreateBuilder()
                .UseMauiApp<App>()
                    .ConfigureFonts(fonts =>
                    {
                        fonts.AddFont("sportsicons.ttf", null);
                        fonts.AddFont("themeicons.ttf", null);
                    })
                    .UseMauiCompatibility()
                    .CustomConfigureMauiHandlers()
                .UseMauiCommunityToolkit()
                    .UseSkiaSharp()
                .Build();
    }
}
