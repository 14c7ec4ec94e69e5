/*
 * Two car models, with F612 as 1 and F458 as 2.
 */
namespace digitalContents.car
{
    public enum CarModel
    {
        F612 = 1,
        F458
    }
}
