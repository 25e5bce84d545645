/*
 * User read model, which also implements ICommand, plus its ACDLogin and skill shapes. A User can
 * be built empty or from a USUARIO row. Both constructors create empty skill, service-assignment
 * and group lists and an empty ACDLogin, so those members are not null right after construction.
 * The row constructor turns raw status and password-policy columns into booleans.
 */
namespace JalveTix.Types.Admin.DTO
{
    using System;
    using System.Collections.Generic;
    using JalveTix.Command;
    using JalveTix.Types.Data.MsSql;

    public class User : ICommand
    {
        public long UserId
        {
            get;
            set;
        }

        public EUserType UserType
        {
            get;
            set;
        }

        public string FirstName
        {
            get;
            set;
        }

        public string LastName
        {
            get;
            set;
        }

        public string SecondLastName
        {
            get;
            set;
        }

        public string PersonalId
        {
            get;
            set;
        }

        public string Login
        {
            get;
            set;
        }

        public DateTime? CreationDateUTC
        {
            get;
            set;
        }

        public bool PasswordNeverExpires
        {
            get;
            set;
        }

        public int PasswordExpirationDays
        {
            get;
            set;
        }

        public bool ChangePasswordOnNextLogin
        {
            get;
            set;
        }

        public bool DisabledAccount
        {
            get;
            set;
        }

        public List<UserSkill> AssignedSkills
        {
            get;
            set;
        }

        public List<UserServiceAssignment> UserAssignedServices
        {
            get;
            set;
        }

        public List<GroupServiceAssignment> GroupAssignedServices
        {
            get;
            set;
        }

        public List<Group> AssignedGroups
        {
            get;
            set;
        }

        public ACDLogin AcdLogin
        {
            get;
            set;
        }

        public string Email
        {
            get;
            set;
        }

        public string Credentials
        {
            get;
            set;
        }

        /// <summary>
        /// Leaves scalar members at their defaults: UserId is 0, UserType holds the enum's 0 value,
        /// and the three flags are false.
        /// </summary>
        public User()
        {
            this.AssignedSkills = new List<UserSkill>();
            this.UserAssignedServices = new List<UserServiceAssignment>();
            this.GroupAssignedServices = new List<GroupServiceAssignment>();

            this.AssignedSkills = new List<UserSkill>();
            this.AssignedGroups = new List<Group>();
            
            this.AcdLogin = new ACDLogin();
            
        }

        /// <summary>
        /// Copies identity columns directly, then derives flags. For example, nEstado 2 gives
        /// DisabledAccount true, while null or any other value gives false.
        /// </summary>
        public User(USUARIO it)
        {
            this.UserId = it.IDUSUARIO;
            this.FirstName = it.NOMBRE;
            this.LastName = it.APELLIDO1;
            this.SecondLastName = it.APELLIDO2;
            this.Login = it.LOGIN;
            this.PersonalId = it.DNI;
            this.CreationDateUTC = it.FECHAALTA;
            this.Email = it.Email;
            this.Credentials = it.Credentials;

            int? estado = it.nEstado;
            int aux = 2;
            this.DisabledAccount = estado == aux && estado.HasValue;

            // Reuses estado for the type column. If IDTIPO holds no value, .Value throws
            // InvalidOperationException. Any number is cast to EUserType, even if no named member
            // matches it.
            estado = it.IDTIPO;
            this.UserType = (EUserType)estado.Value;


            // A period of 0 sets PasswordNeverExpires, while PasswordExpirationDays keeps the raw
            // value. For example, 0 gives true and 0 days, and 90 gives false and 90 days.
            this.PasswordNeverExpires = (it.nPasswordValidPeriod == 0);
            this.PasswordExpirationDays = it.nPasswordValidPeriod;
            // Only the value 1 sets ChangePasswordOnNextLogin; 0 or any other value leaves it
            // false.
            this.ChangePasswordOnNextLogin = (it.bPasswordForceChange == 1);

            this.AssignedSkills = new List<UserSkill>();
            this.UserAssignedServices = new List<UserServiceAssignment>();
            this.GroupAssignedServices = new List<GroupServiceAssignment>();

            this.AssignedSkills = new List<UserSkill>();
            this.AssignedGroups = new List<Group>();

            this.AcdLogin = new ACDLogin();
        }
    }

    /// <summary>
    /// ACD login details kept as three plain strings. Both User constructors attach an empty
    /// instance whose fields are null.
    /// </summary>
    public class ACDLogin
    {
        public string LoginACD
        {
            get;
            set;
        }
        public string PasswordACD
        {
            get;
            set;
        }

        public string GroupACD
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A user's skill entry: user and skill ids, a description and an int SkillValue. It is the
    /// element type of User.AssignedSkills and of the GetUserSkillsQuery result.
    /// </summary>
    public class UserSkill
    {
        public long UserId
        {
            get;
            set;
        }

        public long SkillId
        {
            get;
            set;
        }

        public string SkillDescription
        {
            get;
            set;
        }

        public int SkillValue
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Skill entry returned as a list by GetSkillsQuery. Unlike UserSkill, it has no user id or
    /// value.
    /// </summary>
    public class Skill
    {
        public long  SkillId
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }
    }
}
