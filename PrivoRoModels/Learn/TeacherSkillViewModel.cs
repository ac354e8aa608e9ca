namespace PrivoRo.Models.Learn
{
    public class TeacherSkillViewModel
    {
    }
}
