/// <summary>The store account whose publisher page TsAdsManager.LoadMoreFun opens.</summary>
public enum AccountName { JalvaNex, DorralorStudio, BrameFen, TalriZa, BrataLio, SelvaLin, RenbeBex }
