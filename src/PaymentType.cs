/// <summary>
/// Three ways to pay: simple money, pro money and real money.
/// </summary>
public enum PaymentType
{
    SimpleMoney,
    ProMoney,
    RealMoney
}
