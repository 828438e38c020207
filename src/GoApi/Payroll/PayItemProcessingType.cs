namespace GoApi.Payroll
{
    // Processing type of the pay item
    // 0: The amount is fixed and stated in the Amount field.
    // 5: The amount is fixed based on the fixed amount stated in the Amount field. Quantity is also specified (e.g. 3 pcs. of inventory). Also used for benefits consisting of quantity and fixed part like bonus.
    // 6: The amount is fixed based on the fixed amount stated in the Amount field. Quantity is also specified (e.g. 3 pcs. of inventory). Also used for benefits consisting of quantity and fixed part which is subject to income and withholding tax like bonus.
    // 10: The amount is specified in the Rate field and the Quantity field generates an amount based on the hourly rate. Used for OT 50% and OT 100%.
    // 11: The amount is specified in the Rate field and the Quantity field generates an amount based on the hourly rate. The benefit is subject to income and withholding tax. Used for OT 50% and OT 100% which are taxable for the employee.
    // 12: The amount is specified in the FixedRate field and the Quantity field multiplied with the fixed rate generates the total amount.
    // 20: The amount is a fixed salary based on the workingHoursPerWeek field represented as 100% of an employment. The FixedSalary amount does not differ from month to month. Also used for vacation pay paid out in advance.
    // 30: The amount is an hourly wage based on the actual amount of worked working hours in the month. To calculate the correct amount the month must end.
    // 40: The rate field represents a percentage of the hourly wage. To calculate the correct amount the month must end.
    // 50: The rate field represents a percentage of the hourly wage. This processing type is also used for holiday pay lower than 60 years of age. To calculate the correct amount the month must end
    //     The processing type is also used for additional holiday pay lower than 60 years of age.
    //     Holiday pay which is paid as the remainder of final settlement should use a specific pay item. See Payroll.PayItemProcessingType.HolidayPayFinalSettlement.
    // 51: The rate field represents a percentage of the hourly wage. This processing type is also used for holiday pay  for 60 years and over. To calculate the correct amount the month must end.
    //     The processing type is also used for additional holiday pay  60 years and over.
    //     Holiday pay which is paid as the remainder of final settlement should use a specific pay item. See Payroll.PayItemProcessingType.HolidayPayFinalSettlement.
    // 55: The rate field represents a percentage of the hourly wage. This processing type is also used for wage deduction for holiday. To calculate the correct amount the month must end.
    //     Holiday pay which is paid as the remainder of final settlement should use a specific pay item. See Payroll.PayItemProcessingType.HolidayPayFinalSettlement.
    // 60: The amount is fixed and stated in the Amount field. This benefit is subject to income and withholding tax.
    // 80: The amount is fixed and stated in the Amount field. The benefit is subject to income and withholding tax
    // 90: 100 divided by number of months in period. Salary advance must be applied to the first period in the calendar year.
    //     This benefit is excempt from income and withholding tax as a result of a waiver in withholding from the Norwegian Tax Administration (see paragraph 13–9).
    // 100: The taxable benefit is calculated in accordance with the regulations and any special motor vehicle rate. Free car standard rule (see paragraph 5–14, first paragraph, first sentence).
    //      The benefit is subject to income and withholding tax.
    // 101: The amount is fixed and stated in the Amount field. This benefit is subject to income and withholding tax.
    // 102: This calculation is always done by the Norwegian Tax Administration during the income year.
    // 103: The vehicle rate x 6% of purchase amount incl. VAT x the number of months in the year as work car.
    //      The vehicle rate x 6% of purchase amount incl. VAT x (number of months in the year as work car / 12).
    //     This amount divided by 12 should then be reported as defined yearly work car benefit.
    //     This benefit is subject to income and withholding tax.
    // 104: This calculation is always done by the Norwegian Tax Administration during the income year.
    // 110: This PayItemProcessingType is used for deductions with balance. It is deducted from the employee’s salary based on a balance amount which is reduced incrementally based on the monthly deduction amount.
    //      If the balance amount is lower than the monthly deduction amount, the final amount will be just the remaining balance so the balance amount is zero after this pay slip.
    //     When the payslip is deleted, the balance amount will be restored to the state it was before the time the payslip was created.
    // 120: This PayItemProcessingType is used for back payment of pension and annuities.
    // 130: The employer pays an amount for the gifts they want to deduct from the employee’s salary with withholding tax. This benefit is subject to withholding tax. The amount is a calculation of Amount x Quantity.
    public enum PayItemProcessingType
    {
        FixedAmount = 0,
        FixedAmountWithQuantity = 5,
        FixedAmountWithQuantitySubjectToWithholdingTax = 6,
        QuantityAndRate = 10,
        QuantityAndRateSubjectToWithholdingTax = 11,
        QuantityAndFixedRate = 12,
        FixedSalary = 20,
        HourlyWage = 30,
        PercentOfHourlyWage = 40,
        HolidayPay = 50,
        HolidayPayOver60Years = 51,
        WageDeductionForHoliday = 55,
        ElectronicCommunications = 60,
        ExpenseRefund = 80,
        SalaryAdvance = 90,
        FreeCarStandardRule = 100,
        FreeCarOther = 101,
        FreeCarOutsideStandardRule = 102,
        WorkCarListPrice = 103,
        WorkCarKilometers = 104,
        DeductionWithBalance = 110,
        BackPaymentOfPensionAndAnnuities = 120,
        Lott = 130,
        HolidayPayFinalSettlement = 900,
        TradeUnionDeduction = 999,
        PensionDeduction = 1000,
        AttachmentOfEarnings = 1010,
        AttachmentOfEarningsTax = 1015
    }
}
