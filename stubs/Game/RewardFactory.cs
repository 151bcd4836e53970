// Stand-in for the game's reward factory: the data models that show a reward item.
using System.Collections.Generic;
using Hearthstone.DataModels;

public static class RewardFactory
{
    public static List<RewardItemDataModel> CreateRewardItemDataModel(RewardItemDbfRecord record)
    {
        return new List<RewardItemDataModel>
        {
            new RewardItemDataModel
            {
                AssetId = record.ID,
                ItemType = (RewardItemType)record.RewardType,
                Quantity = record.Quantity,
                DeckTemplateId = record.DeckTemplateId,
            },
        };
    }
}
