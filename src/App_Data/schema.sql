-- Tables of the home page blocks and their audit records; loads again without error.
create table if not exists PageMaintenance (
    LocationName varchar(50) primary key,
    Content text not null default '',
    LastUpdatedBy varchar(100) not null default '',
    LastUpdatedTime timestamp not null default now()
);

create table if not exists OperationalTransaction (
    Id serial primary key,
    LoginName varchar(100) not null,
    OperationType varchar(50) not null,
    OperationDescription varchar(500) not null,
    OperationResult varchar(50) not null,
    CreatedBy varchar(100) not null,
    CreateTime timestamp not null
);

-- One row for each PageLocation member, with empty content.
insert into PageMaintenance (LocationName) values
    ('头部欢迎用语'), ('中部了解更多用语'), ('中部家庭价值观'), ('中部家庭价值观详情'), ('中部我们一起工作')
on conflict do nothing;
