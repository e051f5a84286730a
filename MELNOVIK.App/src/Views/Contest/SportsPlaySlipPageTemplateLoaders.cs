using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;

namespace MELNOVIK.Views.Contest
{
  public partial class SportsPlaySlipPage : ContentPage, IPageLifetime
  {
    /// <summary>
    /// Builds the header of one league/date group of the games list.
    /// </summary>
    private sealed class GroupHeaderTemplateLoader
    {
      internal SportsPlaySlipPage root;
      internal object[] parentValues;

      internal object LoadDataTemplate()
      {
        return root.CreateGroupHeaderView();
      }
    }

    /// <summary>
    /// Builds the row of a game that is still open: heading, time and teams, and its pick pairs.
    /// </summary>
    private sealed class OpenGameTemplateLoader
    {
      internal SportsPlaySlipPage root;
      internal object[] parentValues;

      internal object LoadDataTemplate()
      {
        return new GameCellTemplate { root = root }.LoadDataTemplate();
      }
    }

    /// <summary>
    /// Builds the row of an open game whose total score must be predicted: the open game row
    /// followed by the tie breaker entry.
    /// </summary>
    private sealed class OpenGameWithTotalScoreTemplateLoader
    {
      internal SportsPlaySlipPage root;
      internal object[] parentValues;

      internal object LoadDataTemplate()
      {
        var cell = (ListViewTemplateCell)new GameCellTemplate { root = root }.LoadDataTemplate();
        var content = (StackLayout)cell.View;

        content.Children.Add(new Label
        {
          Text = "Tie Breaker",
          FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
          FontAttributes = FontAttributes.Bold,
          FontFamily = "CustomBoldFont"
        });
        content.Children.Add(new Label { Text = "Predict the exact total score of this game. This will be used as a tie breaker, if necessary." });

        var errors = new ItemsStack { Margin = new Thickness(0) };
        errors.SetDynamicResource(StyleProperty, "ValidationErrorStackStyle");
        errors.SetBinding(IsVisibleProperty, new Binding("TotalScoreEdit.IsValid", converter: (IValueConverter)root.GetStaticResource("Not")));
        errors.SetBinding(ItemsStack.ItemsSourceProperty, "TotalScoreEdit.Errors");
        errors.EnableJiggleChildBindingContext = true;
        content.Children.Add(errors);

        var totalScoreEntry = new EntryEx
        {
          Keyboard = Keyboard.Numeric,
          Placeholder = "Exact total score",
          ReturnType = ReturnType.Done
        };
        totalScoreEntry.SetBinding(Entry.TextProperty, new Binding("TotalScoreEdit.Value", BindingMode.TwoWay));
        totalScoreEntry.SetBinding(EntryEx.IsValidProperty, "TotalScoreEdit.IsValid");
        content.Children.Add(totalScoreEntry);

        return cell;
      }
    }

    /// <summary>
    /// Builds the row of a game that is closed for picks.
    /// </summary>
    private sealed class ClosedGameTemplateLoader
    {
      internal SportsPlaySlipPage root;
      internal object[] parentValues;

      internal object LoadDataTemplate()
      {
        return root.CreateGameCell();
      }
    }

    /// <summary>
    /// Builds the notice of one mandatory pick pair shown in the footer.
    /// </summary>
    private sealed class MandatoryPickTemplateLoader
    {
      internal SportsPlaySlipPage root;
      internal object[] parentValues;

      internal object LoadDataTemplate()
      {
        return new MandatorySelectionTemplate().LoadDataTemplate();
      }
    }

    private sealed partial class GameCellTemplate
    {
      internal sealed partial class SelectionPairTemplate
      {
        /// <summary>
        /// Builds the two pick buttons of one selection pair.
        /// </summary>
        internal object LoadDataTemplate()
        {
          return root.CreatePickPairTemplate().CreateContent();
        }
      }
    }
  }
}
